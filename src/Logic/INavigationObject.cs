/*
 * Contract for a scene object the compass can track, exposing its display data, transform, type,
 * scale and option flags, plus a writable enabled state and GUID links.
 */
using UnityEngine;

using ElleLia.VF.Compass.Data;

namespace ElleLia.VF.Compass.Logic
{
    public interface INavigationObject
    {
        string          Name            { get; }
        
        Sprite          Icon            { get; }
        Color           Color           { get; }
        
        Transform       Transform       { get; }
        
        PoiType         PoiType         { get; }
        
        float           CustomScale     { get; }
        
        bool            IsPlayerInside  { get; }
        
        /// <summary>
        /// Writable, unlike the display properties, so the option flags can be changed at runtime.
        /// </summary>
        PoiOptions      PoiOptions      { get; set; }

        bool            Enabled         { get; set; }

        string          Guid            { get; set; }
        
        string          ParentGuid      { get; set; }
    }
}
