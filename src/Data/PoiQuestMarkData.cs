/*
 * Serializable pairing of a PoiType with the sprite used as its quest-mark icon.
 */
using UnityEngine;

namespace ElleLia.VF.Compass.Data
{
    [System.Serializable]
    public class PoiQuestMarkData
    {
        [SerializeField] private PoiType _type;
        [SerializeField] private Sprite  _questMarkIcon;

        public PoiType  Type            => _type;
        public Sprite   QuestMarkIcon   => _questMarkIcon;
    }
}
