using System.Collections.Generic;
using System.Windows.Forms;

/// <summary> (App)Global data mainly for GManager. </summary>
class AppData
{
    /// <summary>
    /// Store the relative count of one type error item.
    /// If the counter is greater than 0, send out a error notification while the type is created.
    /// * ch: 計數器
    /// * key: Tab ID
    /// * value: 錯誤數量
    /// </summary>
    internal static Dictionary<string, int> ErrorCounts;

    /// <summary>
    /// Like ErrorCounts, this field is static and has no initializer, so it is null until assigned.
    /// </summary>
    internal static Dictionary<string, int> StatusIconValues;

    internal static Dictionary<string, int> StatusTextValues;
}
