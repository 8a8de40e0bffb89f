/*
 * Registers the AutoMapper maps between database entities and the slimmer business objects of the
 * general modules, inheriting from the audit library's MappingProfile. Self-maps such as Schedule
 * to Schedule copy values from one entity onto another, and several are passed through the
 * inherited OnlyColumnAttribute helper. Almost all maps use MemberList.None, so configuration
 * validation does not require every member to be mapped. Where a member is both ignored and set to
 * UseDestinationValue, the target keeps its current value during a copy.
 */
using AutoMapper;
using Doddle.Linq.Audit;
using WinApp.GeneralModules.DataAccess.BizEntities;
using DT = WinApp.GeneralModules.DataAccess.BizEntities;
using DM = WinApp.GeneralModules.DataAccess.Entities;
namespace WinApp.GeneralModules
{
    public class MappingProfile : Doddle.Linq.Audit.MappingProfile
    {
        public MappingProfile()
        {
            OnlyColumnAttribute<DM.MessageTemplate, DM.Message>(CreateMap<DM.MessageTemplate, DM.Message>(MemberList.None)
                .ForMember(d => d.MessageTemplateID, opt =>
                {
                    opt.Ignore();
                    opt.UseDestinationValue();
                }));

            // Copying one schedule onto another leaves the target's CustomFieldReasonID as it was.
            OnlyColumnAttribute<DM.Schedule, DM.Schedule>(CreateMap<DM.Schedule, DM.Schedule>(MemberList.None).ForMember(d => d.CustomFieldReasonID, opt =>
            {
                opt.Ignore();
                opt.UseDestinationValue();
            }));

            CreateMap<SlimCustomTabField, SlimCustomTabField>(MemberList.None);

            CreateMap<DT.MessageTemplateDataBase, DM.Message>(MemberList.None);
            CreateMap<DT.MessageTemplateData, DM.Message>(MemberList.None);
            CreateMap<DT.SimpleMessage, DM.Message>(MemberList.None);
            CreateMap<DM.Message, DT.SimpleMessage>(MemberList.None);

            CreateMap<SlimCustomFieldListData, SlimCustomFieldListData>(MemberList.None);

            // ReverseMap also registers the SlimGridLayout to GridLayout direction.
            CreateMap<DM.GridLayout, DT.SlimGridLayout>(MemberList.None).ReverseMap();

            // The only map here without MemberList.None, so it uses AutoMapper's default
            // destination member list and validation checks every CustomFieldData destination
            // member.
            OnlyColumnAttribute<DM.CustomFieldData, DM.CustomFieldData>(CreateMap<DM.CustomFieldData, DM.CustomFieldData>());
             CreateMap<DT.SlimCustomFieldListData, DM.CustomFieldListData>(MemberList.None);
            CreateMap<DM.CustomFieldListData, DT.SlimCustomFieldListData>(MemberList.None);
             OnlyColumnAttribute<DM.CustomTab, DM.CustomTab>(CreateMap<DM.CustomTab, DM.CustomTab>(MemberList.None));
             CreateMap<SlimCustomTab, DM.CustomTab>(MemberList.None);
             CreateMap<DM.CustomTab, SlimCustomTab>(MemberList.None);

            // TabID keeps the target's value, so copying a tab field onto an existing one does not
            // move it to another tab.
            OnlyColumnAttribute<DM.CustomTabField, DM.CustomTabField>(CreateMap<DM.CustomTabField, DM.CustomTabField>(MemberList.None).ForMember(d => d.TabID, opt =>
            {
                opt.Ignore();
                opt.UseDestinationValue();
            }));

            CreateMap<SlimCustomTabField, DM.CustomTabField>(MemberList.None);
            CreateMap<DM.CustomTabField, SlimCustomTabField>(MemberList.None);

            // Registers both directions between the template base data and the template entity.
            CreateMap<MessageTemplateDataBase, DM.MessageTemplate>(MemberList.None).ReverseMap();
            OnlyColumnAttribute<DM.MessageTemplate, DM.MessageTemplate>(CreateMap<DM.MessageTemplate, DM.MessageTemplate>(MemberList.None));
            CreateMap<DM.Multimedia,DM.vMultimedia>(MemberList.None);
            CreateMap<DM.Multimedia, DM.vCheckedMultimedia>(MemberList.None);

            CreateMap<DM.vCustomFieldData, DM.CustomFieldData>(MemberList.None);
            CreateMap<DM.CustomFieldData, DM.vCustomFieldData>(MemberList.None);
            OnlyColumnAttribute<DM.Workflow, DM.Workflow>(CreateMap<DM.Workflow, DM.Workflow>(MemberList.None));
            OnlyColumnAttribute<DM.Message, DM.Message>(CreateMap<DM.Message, DM.Message>(MemberList.None));

            CreateMap<XmlPrintLayout, DM.PrintLayout>(MemberList.None);
            CreateMap<DM.PrintLayout, XmlPrintLayout>(MemberList.None);
            // PrintMemoryContent on the PrintLayoutEntity target keeps its current value;
            // ReverseMap adds the entity-to-layout direction.
            CreateMap<DM.PrintLayout,PrintLayoutEntity>(MemberList.None).ForMember(x => x.PrintMemoryContent, opt =>
            {
                opt.Ignore();
                opt.UseDestinationValue();
            }).ReverseMap();
        }
    }

}
