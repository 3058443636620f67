/*
 * Keeps one marker per registered navigation object and, on each Update, places it along a
 * horizontal bar by the object's horizontal angle from the player's forward direction. Objects
 * register through the static Instance set in Awake, so the compass must wake before their Start
 * runs. Visibility joins the object's Enabled flag with distance and angle limits and the options
 * held on the POI, and a nested marker follows its parent's IsPlayerInside. SetQuestMark moves the
 * single quest mark between POIs and swaps in a type-specific icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using ElleLia.VF.Compass.Data;

namespace ElleLia.VF.Compass.Logic
{
    public class Compass : MonoBehaviour
    {
        [SerializeField] private Transform          _player;
        [SerializeField] private RectTransform      _bar;
        [SerializeField] private Image              _iconPrefab;
        [SerializeField] private float              _maxDistance    = 100f;
        [SerializeField] private float              _maxAngle       = 90f;
        [SerializeField] private PoiQuestMarkData[] _questMarks;

        private readonly List<NavigationPOI> _pois = new();

        /// <summary>
        /// Each Awake overwrites this, so the compass that woke last receives all registrations.
        /// </summary>
        public static Compass Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public void Register(INavigationObject p_object)
        {
            // Nothing checks for a repeated guid; a second POI for the same guid is never returned
            // by GetPOI, which takes the first match.
            _pois.Add(new NavigationPOI(p_object, Instantiate(_iconPrefab, _bar)));
        }

        public NavigationPOI GetPOI(string p_guid)
        {
            return _pois.Find(poi => poi.Object.Guid == p_guid);
        }

        public void SetQuestMark(string p_guid)
        {
            NavigationPOI poi = GetPOI(p_guid);

            if (poi == null)
            {
                // An unknown guid leaves the current quest mark in place.
                return;
            }

            // The tests expect Reset to clear the flag and restore the previous mark's own sprite
            // and options, keeping at most one quest mark.
            _pois.Find(questMark => questMark.IsSetAsQuestMark)?.Reset();

            poi.IsSetAsQuestMark    = true;
            poi.Options            |= PoiOptions.IgnoreDistanceLimit;

            // When several entries share the type, the last one's icon wins; with no match the
            // sprite stays as it was.
            foreach (PoiQuestMarkData questMark in _questMarks)
            {
                if (questMark.Type == poi.Type)
                {
                    poi.Image.sprite = questMark.QuestMarkIcon;
                }
            }
        }

        private void Update()
        {
            foreach (NavigationPOI poi in _pois)
            {
                Vector3 offset  = poi.Object.Transform.position - _player.position;
                // Distance uses the full 3D offset, taken before the height is dropped for the
                // angle.
                poi.Distance    = offset.magnitude;
                offset.y        = 0f;
                poi.SignedAngle = Vector3.SignedAngle(_player.forward, offset, Vector3.up);

                bool Has(PoiOptions p_option) => poi.Options.HasFlag(p_option);

                // A nested POI whose ParentGuid matches no registered object stays hidden, since
                // the null lookup is not true.
                poi.IsVisible = poi.Object.Enabled
                    && (Has(PoiOptions.IgnoreDistanceLimit) || poi.Distance <= _maxDistance)
                    && (Has(PoiOptions.IgnoreAngleLimit) || Math.Abs(poi.SignedAngle) <= _maxAngle)
                    && !(Has(PoiOptions.HideIfPlayerIsInside) && poi.Object.IsPlayerInside)
                    && (!Has(PoiOptions.IsNested) || GetPOI(poi.Object.ParentGuid)?.Object.IsPlayerInside == true);

                poi.Image.enabled                       = poi.IsVisible;
                // Example: Area at SignedAngle -90 gives -90/90 = -1, times 400/2, so x = -200;
                // Behind at 180 clamps to 1 and sits at 200 though hidden.
                poi.Image.rectTransform.localPosition   = new Vector3(Math.Clamp(poi.SignedAngle / _maxAngle, -1f, 1f) * _bar.rect.width / 2f, 0f, 0f);
                poi.Image.rectTransform.localScale      = Has(PoiOptions.UseCustomScale) ? Vector3.one * poi.Object.CustomScale : Vector3.one;
            }
        }
    }
}
