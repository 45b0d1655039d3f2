/*
 * Declares the late-bound COM dispatch interface through which .NET code drives a native map
 * component. The runtime's COM interop forwards each property and method to the native object
 * found under the interface GUID. Calls travel through IDispatch by DispId, so the DispId, not the
 * C# name, decides which native member runs. Properties use DispIds 1 to 23; methods use 24 to 65.
 * Every method except the last three has an _Old twin whose DispId is one lower. Strings cross as
 * BSTRs, object arguments as IDispatch pointers, and results come back as COM interface wrappers.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace EvriDex
{
    /// <summary>
    /// The Guid is the interface ID interop uses when this interface is requested from a native
    /// object, so it must match what the component exposes. ComImport marks the type as defined by
    /// that component. InterfaceType 2 (InterfaceIsIDispatch) routes every call through
    /// IDispatch::Invoke, and TypeLibType 4096 is the FDispatchable flag.
    /// </summary>
    [Guid("944B3850-56E7-11D6-B649-000021E6FC8E")]
    [ComImport]
    [InterfaceType((short)2)]
    [TypeLibType((short)4096)]
    public interface IDalraraMap
    {
        /// <summary>
        /// A property's getter and setter share one DispId, and IDispatch tells them apart by
        /// invoke kind (property get versus put). InternalCall means the runtime, not C# code,
        /// supplies every body in this interface.
        /// </summary>
        [DispId(6)]
        int BackColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        
        [DispId(7)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        /// <summary>
        /// Width and Height are plain ints, and no range is checked on the managed side. A zero or
        /// negative value reaches the native object unchanged.
        /// </summary>
        [DispId(8)]
        int Height { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }

        [DispId(9)]
        string OutputDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }

        /// <summary>
        /// Extent, Layers, Shortcuts and Route are typed as COM interfaces. The getter returns a
        /// runtime-callable wrapper around whatever native object the component hands back, and the
        /// setter passes such a wrapper in.
        /// </summary>
        [DispId(13)]
        IEnvelope Extent { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

        [DispId(14)]
        ILayers Layers { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }

        [DispId(15)]
        int MapUnits { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] set; }

        [DispId(16)]
        IMapShortcuts Shortcuts { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] set; }

        /// <summary>
        /// The lowercase name scale is used as declared. Under IDispatch only DispId 17 identifies
        /// it, so renaming the C# member does not change which native property is reached.
        /// </summary>
        [DispId(17)]
        double scale { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] set; }

        /// <summary>
        /// AutodeleteFiles is typed int rather than bool, while ShowScaleBar is a real bool. Pass
        /// whatever integer the native side accepts, since nothing here validates it.
        /// </summary>
        [DispId(1)]
        int AutodeleteFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        string Copyright { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(3)]
        bool ShowScaleBar { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        [DispId(4)]
        int GraphicsQuality { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        /// <summary>
        /// StreetLayerName, StreetNameField, StreetCodeField and AddressLayerName are free strings.
        /// Nothing on the managed side checks them against the layers of a loaded map.
        /// </summary>
        [DispId(18)]
        string StreetLayerName { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] set; }

        [DispId(19)]
        string StreetNameField { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] set; }

        [DispId(10)]
        string ProgramDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }

        [DispId(11)]
        string ShortcutDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }

        [DispId(20)]
        string StreetCodeField { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }

        [DispId(21)]
        string AddressLayerName { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] set; }

        [DispId(5)]
        int AddressSearchCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(12)]
        int ImageType { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }

        [DispId(22)]
        IRoute Route { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] set; }

        /// <summary>
        /// MapLimits is typed object, so it crosses as a VARIANT and the caller receives whatever
        /// COM type the native side returns. Check or cast it before use.
        /// </summary>
        [DispId(23)]
        object MapLimits { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] set; }

        /// <summary>
        /// From here each current method is followed by an _Old twin with a DispId one lower, for
        /// example DoZoom at 24 and DoZoom_Old at 23. The two therefore send different numbers to
        /// Invoke, and swapping them changes which native member runs. The bool return is the only
        /// success signal these signatures give.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(24)]
        bool DoZoom(int scaleFactor);
        [PreserveSig, DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        bool DoZoom_Old(int scaleFactor);
        [DispId(25), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool DoZoomToFullExtent();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(24), PreserveSig]
        bool DoZoomToFullExtent_Old();
        /// <summary>
        /// Nothing here restricts direction or step, so any int and double reach the native object
        /// as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26), PreserveSig]
        bool DoPan(int direction, double step);
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        bool DoPan_Old(int direction, double step);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27), PreserveSig]
        bool Refresh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26), PreserveSig]
        bool Refresh_Old();
        /// <summary>
        /// CenterAt takes integer x and y, the same argument types as ToMapPoint. CenterAtMap takes
        /// a point object instead.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        bool CenterAt(int x, int y);
        [DispId(27), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        bool CenterAt_Old(int x, int y);
        /// <summary>
        /// The file name is marshalled as a BSTR, and a null string arrives as a null BSTR rather
        /// than an empty one.
        /// </summary>
        [DispId(29), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool LoadMap([MarshalAs(UnmanagedType.BStr)] string MapFileName);
        [DispId(28), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool LoadMap_Old([MarshalAs(UnmanagedType.BStr)] string MapFileName);
        /// <summary>
        /// maxLevel and newLevel are shorts, so values above 32767 cannot be expressed.
        /// GetZoomLevel returns a double even though SetZoomLevel takes a short.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        bool SetZoomLevel(short newLevel, short maxLevel);
        [DispId(29), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool SetZoomLevel_Old(short newLevel, short maxLevel);
        [DispId(31), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        double GetZoomLevel(short maxLevel);
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(30)]
        double GetZoomLevel_Old(short maxLevel);
        /// <summary>
        /// The argument is marshalled as an IDispatch pointer, so it must be a COM object. The
        /// Extent property, by contrast, is declared as IEnvelope.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        bool DoZoomToExtent([MarshalAs(UnmanagedType.IDispatch)] object Extent);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        bool DoZoomToExtent_Old([MarshalAs(UnmanagedType.IDispatch)] object Extent);
        /// <summary>
        /// ToMapPoint builds an IPointObject from two ints, while FromMapPoint takes two doubles.
        /// The pair thus moves between an integer and a floating-point coordinate space.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointObject ToMapPoint(int x, int y);
        [DispId(32), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointObject ToMapPoint_Old(int x, int y);
        [DispId(34), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointObject FromMapPoint(double x, double y);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointObject FromMapPoint_Old(double x, double y);
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(35)]
        bool LoadByName([MarshalAs(UnmanagedType.BStr)] string MapName);
        [DispId(34), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool LoadByName_Old([MarshalAs(UnmanagedType.BStr)] string MapName);
        /// <summary>
        /// Values is a single BSTR, so several values must be packed into one string in whatever
        /// form the native side parses.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        bool ZoomToFeatures([MarshalAs(UnmanagedType.IDispatch)] object Layer, [MarshalAs(UnmanagedType.BStr)] string Field, [MarshalAs(UnmanagedType.BStr)] string Values);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        bool ZoomToFeatures_Old([MarshalAs(UnmanagedType.IDispatch)] object Layer, [MarshalAs(UnmanagedType.BStr)] string Field, [MarshalAs(UnmanagedType.BStr)] string Values);
        [DispId(37), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageFileName();
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageFileName_Old();
        /// <summary>
        /// CenterAtMap returns void, so unlike CenterAt it gives no bool result. A failure can only
        /// surface as an exception from the dispatch call.
        /// </summary>
        [PreserveSig, DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        void CenterAtMap([MarshalAs(UnmanagedType.IDispatch)] object Point);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(37), PreserveSig]
        void CenterAtMap_Old([MarshalAs(UnmanagedType.IDispatch)] object Point);
        [PreserveSig, DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        bool RefreshPreview();
        [DispId(38), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool RefreshPreview_Old();
        /// <summary>
        /// The device context handle is passed as an int tagged stdole.OLE_HANDLE, so the caller
        /// must convert a handle to a 32-bit integer before the call.
        /// </summary>
        [PreserveSig, DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        void DrawToDC([ComAliasName("stdole.OLE_HANDLE")] int hDC, short Param);
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(39)]
        void DrawToDC_Old([ComAliasName("stdole.OLE_HANDLE")] int hDC, short Param);
        /// <summary>
        /// The result is a stdole.StdPicture, the OLE picture type, so the image arrives as a COM
        /// object rather than a managed bitmap.
        /// </summary>
        [DispId(41), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture DrawToPicture(short Param);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture DrawToPicture_Old(short Param);
        /// <summary>
        /// pResult is passed by ref: it must be initialised before the call, and the native object
        /// can write a value back into it alongside the returned ILayer. FindAddress2 takes the
        /// same inputs without that extra value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindAddress(int StreetCode, [MarshalAs(UnmanagedType.BStr)] string Number, ref int pResult);
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindAddress_Old(int StreetCode, [MarshalAs(UnmanagedType.BStr)] string Number, ref int pResult);
        [DispId(43), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindAddress2(int StreetCode, [MarshalAs(UnmanagedType.BStr)] string Number);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindAddress2_Old(int StreetCode, [MarshalAs(UnmanagedType.BStr)] string Number);
        /// <summary>
        /// OnlyOne is a short, not a bool, so callers pass a number. SearchRadius and the
        /// coordinates are ints, like those of CenterAt and ToMapPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer SelectByPoint([MarshalAs(UnmanagedType.IDispatch)] object Layer, int x, int y, int SearchRadius, short OnlyOne);
        [DispId(43), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer SelectByPoint_Old([MarshalAs(UnmanagedType.IDispatch)] object Layer, int x, int y, int SearchRadius, short OnlyOne);
        /// <summary>
        /// TypeLibFunc 0x40 is the FHidden flag, also carried by the other Create members and
        /// GetRouteObject. It hides them from type-library browsers without blocking calls.
        /// </summary>
        [TypeLibFunc((short)0x40), DispId(45), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDalraraStdMarkerSymbol CreateDalraraStdMarkerSymbol();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44), PreserveSig, TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDalraraStdMarkerSymbol CreateDalraraStdMarkerSymbol_Old();
        [TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(46)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupRenderer CreateGroupRenderer();
        [DispId(45), TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupRenderer CreateGroupRenderer_Old();
        [TypeLibFunc((short)0x40), DispId(47), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleRenderer CreateSimpleRenderer();
        [TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleRenderer CreateSimpleRenderer_Old();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), DispId(48), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLabelRenderer CreateSimpleLabelRenderer();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), DispId(47), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLabelRenderer CreateSimpleLabelRenderer_Old();
        [DispId(49), PreserveSig, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILineObject CreateLineObject();
        [DispId(48), PreserveSig, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILineObject CreateLineObject_Old();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), DispId(50), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygonObject CreatePolygonObject();
        [TypeLibFunc((short)0x40), DispId(49), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygonObject CreatePolygonObject_Old();
        [TypeLibFunc((short)0x40), DispId(51), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextObject CreateTextObject();
        [DispId(50), TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextObject CreateTextObject_Old();
        [DispId(52), TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICircle CreateCircle();
        [DispId(51), TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICircle CreateCircle_Old();
        [TypeLibFunc((short)0x40), DispId(53), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterMarkerSymbol CreateRasterMarkerSymbol();
        [PreserveSig, TypeLibFunc((short)0x40), DispId(52), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterMarkerSymbol CreateRasterMarkerSymbol_Old();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54), TypeLibFunc((short)0x40), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLineSymbol CreateSimpleLineSymbol();
        [PreserveSig, DispId(53), TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLineSymbol CreateSimpleLineSymbol_Old();
        [DispId(55), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleMarkerSymbol CreateSimpleMarkerSymbol();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(54), TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleMarkerSymbol CreateSimpleMarkerSymbol_Old();
        [DispId(56), PreserveSig, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimplePolygonSymbol CreateSimplePolygonSymbol();
        [DispId(55), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimplePolygonSymbol CreateSimplePolygonSymbol_Old();
        [TypeLibFunc((short)0x40), DispId(57), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextMarkerSymbol CreateTextMarkerSymbol();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), PreserveSig, DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextMarkerSymbol CreateTextMarkerSymbol_Old();
        [TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextSymbol CreateTextSymbol();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), PreserveSig, DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextSymbol CreateTextSymbol_Old();
        [PreserveSig, TypeLibFunc((short)0x40), DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrueTypeMarkerSymbol CreateTrueTypeMarkerSymbol();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), DispId(58)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrueTypeMarkerSymbol CreateTrueTypeMarkerSymbol_Old();
        /// <summary>
        /// DoZoomToScale takes a double, the same type as the scale property at DispId 17.
        /// </summary>
        [DispId(60), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        bool DoZoomToScale(double scale);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
        bool DoZoomToScale_Old(double scale);
        /// <summary>
        /// Both points are passed as IDispatch and the result is a double. This declaration fixes
        /// no unit for it.
        /// </summary>
        [PreserveSig, DispId(61), MethodImpl(MethodImplOptions.InternalCall)]
        double Distance([MarshalAs(UnmanagedType.IDispatch)] object Point1, [MarshalAs(UnmanagedType.IDispatch)] object Point2);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        double Distance_Old([MarshalAs(UnmanagedType.IDispatch)] object Point1, [MarshalAs(UnmanagedType.IDispatch)] object Point2);
        /// <summary>
        /// GetHTMLAreaItems sends four BSTRs plus a short ShowFieldNames flag and returns one BSTR.
        /// A null result BSTR comes back as a null string.
        /// </summary>
        [DispId(62), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHTMLAreaItems([MarshalAs(UnmanagedType.BStr)] string LayerName, [MarshalAs(UnmanagedType.BStr)] string InfoFields, [MarshalAs(UnmanagedType.BStr)] string HlinkField, [MarshalAs(UnmanagedType.BStr)] string OnClickString, short ShowFieldNames);
        [DispId(61), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHTMLAreaItems_Old([MarshalAs(UnmanagedType.BStr)] string LayerName, [MarshalAs(UnmanagedType.BStr)] string InfoFields, [MarshalAs(UnmanagedType.BStr)] string HlinkField, [MarshalAs(UnmanagedType.BStr)] string OnClickString, short ShowFieldNames);
        /// <summary>
        /// GetRouteObject has no _Old twin. Its IRoute result matches the type of the Route
        /// property at DispId 22.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(63), TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoute GetRouteObject();
        /// <summary>
        /// GeoToMap returns nothing and takes the point as IDispatch, so a caller must read any
        /// outcome from that point object or other native state afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(64)]
        void GeoToMap([MarshalAs(UnmanagedType.IDispatch)] object Point);
        /// <summary>
        /// MapToGeo has the same signature as GeoToMap and the next DispId, 65, the highest in the
        /// interface. Like GeoToMap, it has no _Old twin.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(65), PreserveSig]
        void MapToGeo([MarshalAs(UnmanagedType.IDispatch)] object Point);
    }
}
