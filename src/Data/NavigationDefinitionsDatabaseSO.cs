/*
 * Declares a creatable database asset whose serialized Elements array holds the navigation object
 * definitions.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Compass.Data
{
    [CreateAssetMenu(menuName = "Databases/Compass/Navigation Definitions Database")]
    public class NavigationDefinitionsDatabaseSO: DatabaseSO<NavigationObjectDefinitionSO>
    {
        [field: SerializeField]
        public override NavigationObjectDefinitionSO[] Elements { get; set; }
    }
}
