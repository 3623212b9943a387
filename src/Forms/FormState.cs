/*
 * Snapshot of one form's location and size, keyed by the form type's full name, as written by
 * GlobalFormConfig.SaveFormState.
 */
using System.Drawing;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 窗体状态类
    /// </summary>
    public class FormState
    {
        /// <summary>
        /// 窗体全名
        /// </summary>
        public string FormName { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }
    }
}
