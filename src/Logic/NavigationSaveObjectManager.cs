/*
 * Saves and loads a navigation object's enabled state and definition ID through numbered register
 * slots, and reads them back in the same order they were written.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Save.Logic;
using UnityEngine;

using ElleLia.VF.Compass.Data;

namespace ElleLia.VF.Compass.Logic
{
    public class NavigationSaveObjectManager : LogicManager<IObjectContainer>, ISavableObjectManager
    {        
        private readonly NavigationObject _navigationObject;

        public string SaveRegisterID => "a7c0bcf2-2d12-444a-b9ea-5507b14d1e34";
        
        public bool CanSaveObject => true;
        
        public NavigationSaveObjectManager(IObjectContainer p_container) : base(p_container)
        {
            _navigationObject = Container.GameObject.GetComponent<NavigationObject>();
        }

        public void Save(ISaveRegisterController p_register)
        {
            p_register.SetValue<bool>(0, _navigationObject.Enabled, true);
            // Writes the default ID when no definition is assigned, and Load treats that as
            // nothing to restore.
            p_register.SetValue<UintID>(1, _navigationObject.Definition?.ElementID ?? default(UintID), true);
        }

        public void Load(ILoadRegisterController p_register)
        {
            // The enabled state is restored before the definition check, so it is kept even when
            // no definition is loaded.
            _navigationObject.Enabled = p_register.GetValue<bool>(0, true);
            UintID definitionID = p_register.GetValue<UintID>(1, true);

            if(definitionID == default(UintID))
            {
                return;
            }
            
            // Looks the ID up in the project databases; if the entry is missing, an error is
            // logged and the object keeps its current setup.
            NavigationObjectDefinitionSO definition = Container.Scene.Project.Databases.GetDatabaseElement<NavigationObjectDefinitionSO>(definitionID, false);

            if (definition == null)
            {
                Debug.LogError($"Failed to get Navigation object definition with ID {definitionID}");
                return;
            }
            
            _navigationObject.SetupFromDefinition(definition);
        }
    }
}
