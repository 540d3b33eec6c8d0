/*
 * Declares only the slice of the Excel COM automation model that the program calls, with each
 * member reached through its DispId. Control runs from 'new Application()' through Workbooks.Add
 * to a Workbook. From there, Sheets or ActiveSheet leads to a worksheet whose Cells range is
 * indexed by row and column. SaveAs then writes the workbook, and Quit ends the Excel instance.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Binds late through IDispatch, so the indexer below is invoked by its DispId rather than
    /// through a vtable slot.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        /// <summary>
        /// DispId 0 makes this the default member; row and column travel as VARIANTs, and the value
        /// is read or assigned as a VARIANT too.
        /// </summary>
        [DispId(0), IndexerName("_Default")]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
    }

    [ComImport, TypeIdentifier, Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// The item comes back as a bare IDispatch object, so callers must cast it to _Worksheet
        /// before using Cells.
        /// </summary>
        [DispId(0), IndexerName("_Default")]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0)] get; }
    }

    [ComImport, TypeIdentifier, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        /// <summary>
        /// Also returned untyped, so it needs the same cast to _Worksheet.
        /// </summary>
        [DispId(0x133)]
        object ActiveSheet { [DispId(0x133), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x1e5)]
        Sheets Sheets { [DispId(0x1e5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// LCIDConversion(12) adds the locale ID after the twelve managed arguments; omitted
        /// optional objects are sent as missing, and AccessMode defaults to xlNoChange.
        /// </summary>
        [DispId(0x785), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(12)]
        void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
    }

    [ComImport, DefaultMember("_Default"), Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Application
    {
        [DispId(0x23c)]
        Workbooks Workbooks { [DispId(0x23c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0)]
        string _Default { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12e)]
        void Quit();

        /// <summary>
        /// LCIDConversion(0) passes the locale ID as the first unmanaged argument of both
        /// accessors.
        /// </summary>
        [DispId(0x22e)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e), LCIDConversion(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e), LCIDConversion(0)] [param: In] set; }
    }

    [ComImport, TypeIdentifier, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(1) puts the locale ID after Template, which may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1), DispId(0xb5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Worksheet
    {
        /// <summary>
        /// Range over the sheet's cells, addressed through the Range indexer.
        /// </summary>
        [DispId(0xee)]
        Range Cells { [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The Excel.Application coclass interface: 'new Application()' starts Excel.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass)), TypeIdentifier]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// Its Guid is the class ID that CoClass on Application activates when 'new Application()'
    /// runs.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook : _Workbook
    {
    }

    [TypeIdentifier("00020813-0000-0000-C000-000000000046", "Microsoft.Office.Interop.Excel.XlFileFormat")]
    public enum XlFileFormat
    {
        /// <summary>
        /// Only the values passed to SaveAs are declared; each must keep Excel's own numeric value.
        /// </summary>
        xlExcel8 = 56
    }

    [TypeIdentifier("00020813-0000-0000-C000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlExclusive = 3
    }
}
