/*
 * Declares fixed-size sequential structs sized to native C++ layouts so pointers to them can be
 * passed to Module1, with static helpers that copy or destroy instances through those pointers.
 */
using System.Runtime.InteropServices;
using Fusion.Scripting;

/// <summary>
/// Size forces 24 bytes although only one 8-byte field is declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]  // sizeof(CfuGUID) is 24 (C++)
internal struct CfuGUID
{
    private long fData;

    public static unsafe void CopyFrom(CfuGUID* target, CfuGUID* source)
    {
        if (target != null)
            Module1.ConstructGuidCopy(target, source);
    }

    public static unsafe void Destroy(CfuGUID* target)
    {
        Module1.DestroyGuid(target);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]  // sizeof(CulReal) is 8 (C++)
internal struct CulReal
{
    private double fValue;

    public static unsafe void CopyFrom(CulReal* target, CulReal* source)
    {
        // A null target makes the copy a no-op.
        if (target != null)
            target->fValue = source->fValue;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 40)]  // sizeof(CfuFileSpec) is 40 (C++)
internal struct CfuFileSpec
{
    private long fData;

    public static unsafe void Destroy(CfuFileSpec* target)
    {
        Module1.DestroyFileSpec(target);
    }
}
