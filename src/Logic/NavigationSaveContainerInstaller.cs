/*
 * Installs the navigation save manager on the object's container, and the required component gives
 * it a NavigationObject to find.
 */
using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.VF.Compass.Logic
{
    [RequireComponent(typeof(NavigationObject))]
    public class NavigationSaveContainerInstaller: ObjectContainerInstaller
    {
        public override void Install()
        {
            new NavigationSaveObjectManager(Container);
        }
    }
}
