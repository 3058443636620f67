/*
 * Marks a scene object for the compass: on Start it registers with Compass.Instance, and the
 * compass then reads its transform, flags and display data on every Update. Name, Icon and Color
 * come from the attached definition only while a definition exists and UseDefinition is set;
 * otherwise from its own fields and the GameObject name. Trigger messages from a collider tagged
 * Player keep IsPlayerInside current, which HideIfPlayerIsInside and nested children depend on.
 */
using UnityEngine;

using ElleLia.VF.Compass.Data;

namespace ElleLia.VF.Compass.Logic
{
    public class NavigationObject : MonoBehaviour, INavigationObject
    {
        [SerializeField] private Sprite     _icon;
        [SerializeField] private Color      _color          = Color.white;
        [SerializeField] private PoiType    _poiType;
        [SerializeField] private float      _customScale    = 1f;

        [field: SerializeField] public PoiOptions   PoiOptions  { get; set; }
        [field: SerializeField] public bool         Enabled     { get; set; } = true;
        /// <summary>
        /// Each instance draws a fresh GUID; the compass, quest nodes and nested children find this
        /// object by it.
        /// </summary>
        [field: SerializeField] public string       Guid        { get; set; } = System.Guid.NewGuid().ToString();
        [field: SerializeField] public string       ParentGuid  { get; set; }

        public string       Name            => UsesDefinition ? Definition.Name.GetLocalizedString() : name;
        public Sprite       Icon            => UsesDefinition ? Definition.Icon : _icon;
        public Color        Color           => UsesDefinition ? Definition.Color : _color;
        public Transform    Transform       => transform;
        /// <summary>
        /// Type and scale always come from this object's own fields, even when a definition is in
        /// use.
        /// </summary>
        public PoiType      PoiType         => _poiType;
        public float        CustomScale     => _customScale;
        public bool         IsPlayerInside  { get; private set; }

        [field: SerializeField] public NavigationObjectDefinitionSO Definition { get; private set; }

        private bool UsesDefinition => Definition != null && PoiOptions.HasFlag(PoiOptions.UseDefinition);

        private void OnTriggerEnter(Collider p_other)
        {
            // OR-ing means colliders without the Player tag never clear the flag.
            IsPlayerInside |= p_other.CompareTag("Player");
        }

        private void OnTriggerExit(Collider p_other)
        {
            // A single flag, not a count: any exit of a Player collider clears it.
            IsPlayerInside &= !p_other.CompareTag("Player");
        }

        private void Start()
        {
            // With no compass awake yet, this object never gets a marker.
            if (Compass.Instance != null)
            {
                Compass.Instance.Register(this);
            }
        }

        public void SetupFromDefinition(NavigationObjectDefinitionSO p_definition)
        {
            Definition = p_definition;
            PoiOptions |= PoiOptions.UseDefinition;

            if (Compass.Instance != null)
            {
                // Resetting the POI lets its marker pick up the definition's icon; the save test
                // expects the sprite to become Mill.
                Compass.Instance.GetPOI(Guid)?.Reset();
            }
        }
    }
}
