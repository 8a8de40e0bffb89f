// AutoMapper profile of the MelriRel services and client: the general modules' maps plus the MelriRel entity maps.
using AutoMapper;

namespace MelriRel.BussinessManager
{
    public class MappingProfile : WinApp.GeneralModules.MappingProfile
    {
        public MappingProfile()
        {
            // A lab result saved from its header alone (no result rows) takes the header's fields.
            CreateMap<DataAccess.BizEntities.VirtualPatientLabResultHeader, DataAccess.BizEntities.VirtualPatientLabResult>(MemberList.None);
        }
    }
}
