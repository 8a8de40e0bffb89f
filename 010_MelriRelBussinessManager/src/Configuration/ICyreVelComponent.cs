/*
 * Component that can toggle its own visibility and returns a bool from doing so.
 */
using System.ComponentModel.Design;
using System.ComponentModel;

namespace MelriRel.BussinessManager.Configuration
{
    public interface ICyreVelComponent : IComponent
    {
        bool ToggleVisible();
    }
}
