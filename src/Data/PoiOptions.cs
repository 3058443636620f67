/*
 * Bit flags for per-marker options; each value is a distinct power of two, so several can be
 * combined.
 */
using System;

namespace ElleLia.VF.Compass.Data
{    
    [Flags]
    public enum PoiOptions: int
    {
        IgnoreDistanceLimit     = 1,
        IgnoreAngleLimit        = 2,
        HideIfPlayerIsInside    = 4,
        UseCustomScale          = 8,
        BlockFocus              = 16,
        IsNested                = 32,
        UseDefinition           = 64
    }
}
