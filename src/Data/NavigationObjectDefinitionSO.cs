/*
 * Defines a creatable asset that holds a navigation object's icon, its tint color (white by
 * default) and its localized name.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Compass.Data
{
    [CreateAssetMenu(menuName = "Definitions/Compass/Navigation Object Definition")]
    public class NavigationObjectDefinitionSO : DatabaseElementSO
    {
        [SerializeField] private Sprite _icon;
        [SerializeField] private Color  _color = Color.white;
        
        [SerializeField] private UnityEngine.Localization.LocalizedString _name;
        
        public Sprite   Icon                        => _icon;
        public Color    Color                       => _color;

        public UnityEngine.Localization.LocalizedString Name  => _name;

        
        /// <summary>
        /// Built from the asset name: underscores become spaces and every "SO" is removed, so
        /// "Quest_MarkerSO" gives "Quest Marker".
        /// </summary>
        public override string ElementName => name.Replace("_", " ").Replace("SO", "");
    }
}
