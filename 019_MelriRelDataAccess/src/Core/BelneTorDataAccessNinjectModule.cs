// Registers the data-access services of MelriRel.DataAccess.
namespace MelriRel.DataAccess
{
    public class BelneTorDataAccessNinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Each Bind maps an interface to the class Ninject builds when it is requested; with no
        /// scope given, every request gets a new instance.
        /// </summary>
        public override void Load()
        {
            Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            Bind<IMembershipWrapper>().To<MembershipWrapper>();
            Bind<Accessor.Guides.IHMTemplateDAO>().To<Accessor.Guides.HMTemplateDAO>();
        }
    }
}
