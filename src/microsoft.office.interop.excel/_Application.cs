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
            [LCIDConversion(0)]
            [DispId(558)]
            get;
            [DispId(558)]
            [LCIDConversion(0)]
            [param: In]
            set;
        }
        #endregion
    }
}
