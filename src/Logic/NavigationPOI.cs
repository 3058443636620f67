/*
 * Runtime pairing of a tracked navigation object with the UI image that draws it on the compass.
 */
using UnityEngine;
using UnityEngine.UI;
using ElleLia.VF.Compass.Data;

namespace ElleLia.VF.Compass.Logic
{
    public class NavigationPOI
    {
        public INavigationObject    Object              { get; }
        public Image                Image               { get; }

        /// <summary>
        /// Distance, angle and visibility are not computed here, so they keep their defaults until
        /// other code assigns them.
        /// </summary>
        public float                Distance            { get; set; }
        public float                SignedAngle         { get; set; }
        public bool                 IsVisible           { get; set; }
        public bool                 IsSetAsQuestMark    { get; set; }

        /// <summary>
        /// Per-marker copies of the object's options and type, which can drift from the object
        /// until Reset copies them back.
        /// </summary>
        public PoiOptions           Options             { get; set; }
        public PoiType              Type                { get; set; }

        internal void Reset()
        {
            Image.sprite        = Object.Icon;
            Image.color         = Object.Color;

            Options             = Object.PoiOptions;
            Type                = Object.PoiType;

            IsSetAsQuestMark    = false;
        }

        public NavigationPOI(INavigationObject p_object, Image p_image)
        {
            Object          = p_object;
            Image           = p_image;

            // Centers the image at unit scale before Reset applies the object's sprite and color.
            Image.rectTransform.localPosition   = Vector3.zero;
            Image.rectTransform.localScale      = Vector3.one;

            Reset();
        }
    }
}
