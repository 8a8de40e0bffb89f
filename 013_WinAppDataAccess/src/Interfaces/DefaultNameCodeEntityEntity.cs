/*
 * An in-memory INameCodeEntity with settable name, code, identifier and audit fields that always
 * passes validation.
 */
namespace WinApp.DataAccess.Interfaces
{
    using System;
    using DataHelpers;
    using Resources;
    using UICommon;
    using global::System.Data.Linq;
    using WinApp.DataAccess;

    /// <summary>
    /// Default Name Code Entity Entity
    /// </summary>
   public  class DefaultNameCodeEntityEntity : INameCodeEntity
    {
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Each read returns a new four-byte Binary, and there is no setter.
        /// </summary>
        public Binary TimeStamp
        {
            get
            {
                return  new Binary(new byte[] { 0, 0, 0, 0 });
            }
        }

        public DateTime CreatedDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime ModifiedDate { get; set; }

        public string ModifiedBy { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// Returns an empty ModelStateDictionary without using dc, so no errors are ever reported.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            return new ModelStateDictionary();
        }
    }
}
