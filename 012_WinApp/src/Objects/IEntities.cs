/*
 * Small contracts that entities opt into: an integer ID and a name, validation that may use a
 * sequence-number source, created and modified stamps, and soft deletion with a reason and a date.
 */
using System;
using WinApp.DataHelpers;

namespace WinApp.Objects
{
  public interface IIDEntity
  {
    int ID { get; set; }
  }

  public interface IIDNameEntity : IIDEntity
  {
    string Name { get; }
  }

  public interface IValidateEntity
  {
    ModelStateDictionary Validate(IGetSequenceNumber dc);
  }

  public interface IModifiedDateEntity
  {
    DateTime ModifiedDate { get; set; }
  }

  public interface ICreateDateEntity
  {
    DateTime CreatedDate { get; set; }
  }

  public interface IRecordHistory
  {
    /// <summary>
    /// Same name and type as ICreateDateEntity.CreatedDate, so a class implementing both interfaces
    /// satisfies both with one public property.
    /// </summary>
    DateTime CreatedDate { get; set; }

    string CreatedBy { get; set; }

    string ModifiedBy { get; set; }
  }

  public interface IDeletableEntity
  {
    bool IsDeleted { get; set; }

    bool IsWrongChart { get; set; }

    string DeleteReason { get; set; }

    DateTime? DeleteDate { get; set; }
  }
}
