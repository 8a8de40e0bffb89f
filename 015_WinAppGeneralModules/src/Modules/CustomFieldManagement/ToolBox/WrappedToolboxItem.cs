/*
 * Turns a ToolComponent into a design-time toolbox entry. When the designer creates components
 * from that entry, the control it builds is replaced by a CustomFieldTemplate. The template is
 * filled by the custom field property whose ControlType matches the control's runtime type. If
 * nothing was built or no property matches, the designer gets an empty array.
 */
namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    using System.ComponentModel;    
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Linq;    
    using System.Reflection;
    using System.Security.Permissions;
    using WinApp.Enums;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.UICommon;

    public class WrappedToolboxItem : ToolboxItem
    {
        public static WrappedToolboxItem CreateInstance(ToolComponent component)
        {

            WrappedToolboxItem wrapper = new WrappedToolboxItem
            {
                TypeName = component.FullName,
                Bitmap = component.Icon,
                DisplayName = component.Name
            };
            // Loading the assembly supplies AssemblyName, which the base ToolboxItem uses together
            // with TypeName to create the component.
            Assembly component_Asm = component.LoadAssembly();
            wrapper.AssemblyName = component_Asm.GetName();
            return wrapper;
        }

        
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            IComponent[] ctrls = base.CreateComponentsCore(host);
            if (ctrls == null || ctrls.ToArray().Length == 0)
                return new IComponent[] { };
            CustomFieldTemplate wrapper = (CustomFieldTemplate)host.CreateComponent(typeof(CustomFieldTemplate));

            ICustomFieldService customFieldService = L.Get<ICustomFieldService>();
            // Only the first created control is matched, by exact runtime type rather than
            // assignability, and the first matching property wins.
            CustomFieldPropBase target = customFieldService.FindProperties().FirstOrDefault((CustomFieldPropBase c) => c.ControlType != null && c.ControlType == ctrls[0].GetType());
            if (target != null)
            {
                target.CreateControlToTemplate(wrapper);
                return new IComponent[] { wrapper };
            }
            else
                return new IComponent[] { };
        }
    }

    
}
