/*
 * Defines the duration unit sets a drop-down can offer, with None at -1.
 */
namespace MelriRel.DataControls
{
    public enum DurationDropDownTypes
    {
        None = -1,
        Y_M = 0,
        Y_M_D = 1,
        Y_M_WK_D = 2,
        Y_M_WK_D_H = 3,
        Y_M_WK_D_H_MIN = 4
    }
}
