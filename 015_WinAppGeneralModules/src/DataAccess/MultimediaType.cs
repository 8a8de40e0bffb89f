namespace WinApp.GeneralModules.DataAccess
{
    // What a multimedia row belongs to; applications add their own kinds by deriving.
    public class MultimediaType
    {
        public static readonly MultimediaType Common = new MultimediaType(1, "Common");
        public static readonly MultimediaType CustomField = new MultimediaType(2, "Custom Field");
        public static readonly MultimediaType MessageAttachment = new MultimediaType(3, "Message Attachment");

        protected MultimediaType(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }

        public override string ToString() => Name;
    }
}
