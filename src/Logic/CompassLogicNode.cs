/*
 * Logic node that, when executed, looks up a compass marker by GUID, enables or disables its
 * object, and can also make that marker the quest mark.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Quests.Logic;
using UnityEngine;

namespace ElleLia.VF.Compass.Logic
{
    [NodeGroup("Compass")]
    public class CompassLogicNode : LogicNode
    {
        [SerializeField] private string _poiGUID        = Guid.Empty.ToString();
        [SerializeField] private bool   _enable         = true;
        [SerializeField] private bool   _asQuestMark;
        
        protected override void OnExecute(IObjectContainer p_playerContainer)
        {
            // Does nothing when no compass exists or when no marker matches the GUID.
            if (Compass.Instance == null)
            {
                return;
            }
            
            NavigationPOI poi = Compass.Instance.GetPOI(_poiGUID);

            if(poi == null)
            {
                return;
            }
            
            poi.Object.Enabled = _enable;
                
            // The enable state is applied first, and the quest-mark call happens only after a
            // marker was found.
            if(_asQuestMark)
            {
                Compass.Instance.SetQuestMark(_poiGUID);
            }
        }

        protected override string SaveRegisterGuid()
        {
            return null;
        }
    }
}
