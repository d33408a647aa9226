/*
 * Defines integer codes: negative error results bounded by MinError and MaxError, plus catalogue
 * availability statuses numbered 8106 to 8109.
 */
using System.Windows.Forms;

internal enum ermSolveTraErrors
{
    None = 0,
    MinError = -100,

    Args = -101,
    PosType = -102,

    NoControl = -103,
    NoProcess = -104,
    NoHandle = -105,
    NoInternetConnection = -106,

    LicenceNotValid = -107,
    
    MaxError = -108
}

internal enum ermCatalogueAvailabilityStatus
{
    NoStatus = 8106,
    Activated = 8107,
    Deactivated = 8108,
    Discontinued = 8109
}
