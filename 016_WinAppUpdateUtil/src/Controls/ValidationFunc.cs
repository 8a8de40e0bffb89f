/*
 * Validation callback: returns whether input is valid and gives an error text through the out
 * parameter.
 */
namespace WinApp.UpdateUtil.Controls
{
    public delegate bool ValidationFunc(out string errorText);
}
