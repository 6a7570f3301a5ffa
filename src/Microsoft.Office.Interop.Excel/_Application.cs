/*
 * Declares a minimal COM view of Excel: an application interface with a Visible flag, its
 * Workbooks collection and Quit, plus a Workbooks interface whose Open loads a file by name. The
 * Guid and DispId attributes bind each member to the matching Excel automation interface and
 * member, and TypeIdentifier marks both as embedded interop types matched by that Guid.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    ///  Application
    /// <para>Excel.Application</para>
    /// </summary>
    [ComImport()]
    [DefaultMember("_Default")]
    [TypeIdentifier()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application {

        #region Properties

        /// <summary>
        /// 应用程序窗口是否可视。
        /// </summary>

        bool Visible
        {
            // Getter and setter share dispatch id 558, so both reach the same Excel property.
            [LCIDConversion(0)]
            [DispId(558)]
            get;
            [DispId(558)]
            [LCIDConversion(0)]
            [param: In]
            set;
        }

        /// <summary>
        /// 打开的工作簿。
        /// </summary>
        Workbooks Workbooks
        {
            [DispId(572)]
            get;
        }
        #endregion

        /// <summary>
        /// 退出应用程序。
        /// </summary>
        [DispId(302)]
        void Quit();
    }

    /// <summary>
    ///  Workbooks
    /// </summary>
    [ComImport()]
    [TypeIdentifier()]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks {

        /// <summary>
        /// 打开工作簿文件。
        /// </summary>
        [DispId(1923)]
        void Open([In] string Filename);
    }
}
