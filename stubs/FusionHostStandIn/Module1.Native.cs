// Host stand-in (Fusion's native engine): declarations of the native functions that 005's managed code calls and
// the obj file does not declare: the C++/CLI start-up and destructor helpers of the mixed image and the catalogue
// library functions. They stay native (no body here); calling one outside the real host fails as any native
// call of the engine does. Managed bodies for the natives the public constructors need are in Module1.StandIn.cs.
#pragma warning disable 436, 626

internal enum __scrt_native_startup_state { }
internal struct fp { }
internal struct CrmSolveTraCatalogueExtraDetails { }
internal struct CrmColourEntry { }
internal struct CrmSolveTraManufacturerInfo { }
internal struct CrmClashRecord { }
namespace NativeInterop {
    internal struct cb { }
    internal struct ci { }
    internal struct fq { }
}

internal unsafe partial class Module1
{
    internal static bool cwa;
    internal static bool cwc;
    internal static bool cwf;
    internal static bool cwi;
    internal static int cwd;
    internal static int cwy;
    internal static delegate*<void>* cwx;
    internal static delegate*<void>* cxb;
    internal static int __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    internal static extern bool dpr();
    internal static extern bool dps();
    internal static extern void dpv();
    internal static extern void dqm();
    internal static extern void dqx();
    internal static extern void dqj(b.LanguageSupport* e);
    internal static extern void drc(object value);
    internal static extern object drd();
    internal static extern void dre();
    internal static extern void _exit_callback();
    internal static extern void _app_exit_callback();
    internal static extern int _atexit_m(delegate*<void> function);
    internal static extern void czb();
    internal static extern void* cyt(ulong size);
    internal static extern string czi(NativeInterop.j* value);
    internal static extern void cyo(NativeInterop.j* e);
    internal static extern void czq(NativeInterop.j* e, NativeInterop.j* right);
    internal static extern void czw(NativeInterop.cb* e);
    internal static extern void dac(NativeInterop.ci* e);
    internal static extern void dce(NativeInterop.NativeBlock24H* e);
    internal static extern void ddf(fp* e, long value);
    internal static extern void ddu(NativeInterop.NativeBlock24F* e);
    internal static extern void dfp(NativeInterop.NativeBlock104A* e);
    internal static extern void dft(NativeInterop.NativeBlock64C* e);
    internal static extern void dhg(CrmSolveTraCatalogueExtraDetails* e);
    internal static extern void dhx(CrmColourEntry* e);
    internal static extern void dik(NativeInterop.NativeBlock104B* e);
    internal static extern void dmk(NativeInterop.NativeBlock24O* e);
    internal static extern void dhj(CrmSolveTraManufacturerInfo* e);
    internal static extern void dmh(NativeInterop.NativeBlock24N* e);
    internal static extern void diy(CrmClashRecord* e);
    internal static extern void dmg(NativeInterop.NativeBlock24J* e);
    internal static extern void dpb(NativeInterop.NativeBlock24I* e);

    internal static extern ulong fclibLenGetInfo(CcgFileLibrary* library);
    internal static extern int fclibValGetInfo(CcgFileLibrary* library, ulong index);
    internal static extern void fclibClrR(CcgFileLibrary* library);
}
