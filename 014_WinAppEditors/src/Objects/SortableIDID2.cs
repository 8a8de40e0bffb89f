namespace WinApp.Objects
{
    // An item of a category (FID) with its place (Sequence) in that category's list.
    public class SortableIDID2
    {
        public int ID { get; set; }
        public int FID { get; set; }
        public int Sequence { get; set; }
    }
}
