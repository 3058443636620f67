/*
 * Categories a navigation marker can be assigned to.
 */
namespace ElleLia.VF.Compass.Data
{
    public enum PoiType
    {
        Default = 0,
        Area = 1,
        Character = 2
    }
}
