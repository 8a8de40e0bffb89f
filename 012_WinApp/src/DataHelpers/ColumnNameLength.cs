namespace WinApp.DataHelpers
{
    public class ColumnNameLength
    {
        public string Name { get; set; }

        public int Length { get; set; }

        public int ScaleLength { get; set; }
    }
}
