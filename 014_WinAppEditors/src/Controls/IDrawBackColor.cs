namespace WinApp.Editors.Controls
{
    // An editor that paints its back colour only while DrawBackColor is set.
    public interface IDrawBackColor
    {
        bool DrawBackColor { get; set; }
    }
}
