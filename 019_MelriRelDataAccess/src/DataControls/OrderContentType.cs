namespace MelriRel.DataAccess.Enums
{
    // How an order template's content goes out.
    public enum OrderContentType
    {
        Electronic = 1,
        Printed = 2,
        Written = 3
    }
}
