/*
 * Declares internal value types whose only visible property is their byte size: each wraps one
 * private long field under sequential layout and sets an explicit Size, so the runtime pads the
 * value out to that many bytes. With no other members, the blocks are opaque here and move only as
 * whole values, by copy or through marshaling. Sizes run from 8 to 312 bytes, every one a multiple
 * of 8, and many sizes are shared by several types. The types do not refer to each other, so each
 * can be resized without touching the rest.
 */
using System.Runtime.InteropServices;

namespace NativeInterop
{
    /// <summary>
    /// Size = 64 fixes the marshaled size at 64 bytes: the long field takes the first 8 and the
    /// other 56 are padding that still belongs to the value and is copied along with it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeBlock64A
    {
        /// <summary>
        /// A long holds no reference, so the struct is blittable and can be copied to and from
        /// unmanaged memory as raw bytes without conversion; being private, the field is reachable
        /// by name only inside the struct.
        /// </summary>
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct NativeBlock88A
    {
        private long data;
    }
    /// <summary>
    /// NativeBlock32B has the same Size as NativeBlock32A, yet C# treats them as unrelated types,
    /// so the compiler rejects assigning a value of one to a variable of the other even though both
    /// span 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeBlock64B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeBlock64C
    {
        private long data;
    }
    /// <summary>
    /// For 104 bytes the long covers offsets 0 to 7 and 96 bytes are padding; since 104 is a
    /// multiple of the field's 8-byte size, array elements sit back to back, so 5 of them span 520
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    internal struct NativeBlock104A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct NativeBlock88B
    {
        private long data;
    }
    /// <summary>
    /// At 152 bytes, every by-value assignment or argument copies all 152; passing with ref or in
    /// passes a reference instead, which counts for more with the larger blocks below, such as the
    /// 280- and 312-byte ones.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    internal struct NativeBlock152A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    internal struct NativeBlock144A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct NativeBlock88C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32D
    {
        private long data;
    }
    /// <summary>
    /// Size only takes effect when it is at least the size of the fields: a value below 8 would be
    /// ignored and the struct would stay at the field's 8 bytes, but each Size here is 8 or more,
    /// so each applies as written.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct NativeBlock56A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    internal struct NativeBlock144B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct NativeBlock56B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48B
    {
        private long data;
    }
    /// <summary>
    /// default(NativeBlock80A) and new NativeBlock80A() both give a value whose 80 bytes are all
    /// zero, because a struct without its own constructor is zero-initialized, padding included.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct NativeBlock56C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24B
    {
        private long data;
    }
    /// <summary>
    /// 168 is 21 × 8, so Marshal.SizeOf on this type returns 168, and that figure is what a buffer
    /// sized from the type would get.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 168)]
    internal struct NativeBlock168A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct NativeBlock56D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 112)]
    internal struct NativeBlock112A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct NativeBlock88D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    internal struct NativeBlock96A
    {
        private long data;
    }
    /// <summary>
    /// NativeBlock72A and NativeBlock72B share a size of 9 × 8 bytes; changing one Size leaves the
    /// other unchanged, since nothing ties them together.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    internal struct NativeBlock160A
    {
        private long data;
    }
    /// <summary>
    /// Changing this Size changes what Marshal.SizeOf reports and how many bytes each copy of the
    /// value moves, so any code that sizes memory from this type would see the new length.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 216)]
    internal struct NativeBlock216A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 136)]
    internal struct NativeBlock136A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24D
    {
        private long data;
    }
    /// <summary>
    /// At 280 bytes, 35 × 8, this is among the largest blocks here; only the 312-byte one above it
    /// is bigger.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 280)]
    internal struct NativeBlock280A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct NativeBlock120A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct NativeBlock88E
    {
        private long data;
    }
    /// <summary>
    /// Like every other block, NativeBlock32G adds no methods or properties, so code outside the
    /// struct can only store, copy or marshal the whole 32 bytes and cannot read part of it by
    /// name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32G
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct NativeBlock120B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct NativeBlock120C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeBlock64D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 112)]
    internal struct NativeBlock112B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40G
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40H
    {
        private long data;
    }
    /// <summary>
    /// NativeBlock104B repeats the 104-byte size of NativeBlock104A; with identical layouts, the
    /// two differ only in type identity.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    internal struct NativeBlock104B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40I
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct NativeBlock56E
    {
        private long data;
    }
    /// <summary>
    /// The largest block, 312 bytes, is 39 × 8: the field fills the first 8 and 304 bytes follow as
    /// padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 312)]
    internal struct NativeBlock312A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    internal struct NativeBlock152B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40J
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40K
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48G
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40L
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeBlock64E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72D
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80D
    {
        private long data;
    }
    /// <summary>
    /// This declaration and the five after it step by 32 bytes, through 96, 128, 160, 192, 224 and
    /// 256.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    internal struct NativeBlock96B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    internal struct NativeBlock128A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    internal struct NativeBlock160B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 192)]
    internal struct NativeBlock192A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 224)]
    internal struct NativeBlock224A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 256)]
    internal struct NativeBlock256A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 224)]
    internal struct NativeBlock224B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 112)]
    internal struct NativeBlock112C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 192)]
    internal struct NativeBlock192B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    internal struct NativeBlock160C
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct NativeBlock80F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48H
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    internal struct NativeBlock128B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48I
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40M
    {
        private long data;
    }
    /// <summary>
    /// 16 bytes is the field plus one more 8-byte slot of padding; NativeBlock16B below has the
    /// same layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct NativeBlock16A
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct NativeBlock72F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct NativeBlock16B
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32H
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeBlock48J
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBlock40N
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24E
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct NativeBlock32I
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    internal struct NativeBlock96C
    {
        private long data;
    }
    /// <summary>
    /// Here Size equals the field's own 8 bytes, so there is no padding and the layout matches a
    /// lone long.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeBlock8A
    {
        private long data;
    }
    /// <summary>
    /// This and the ten declarations after it all use Size 24, so eleven distinct types in a row
    /// share one layout of 8 field bytes and 16 padding bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24F
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24G
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24H
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24I
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24J
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24K
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24L
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24M
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24N
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24O
    {
        private long data;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeBlock24P
    {
        /// <summary>
        /// As in each block above, this private long sits at offset 0 and sets the 8-byte field
        /// size that every Size here is a multiple of.
        /// </summary>
        private long data;
    }
}
