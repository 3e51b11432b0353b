using System.Collections.Generic;

namespace MelmeTia.ComponentLibWizard
{
    /// <summary>
    /// Pinの情報を保持するクラス
    /// </summary>
    public class PinData
    {
        /// <summary>
        /// Pin番号 ex. 1, 2, 3, A, B
        /// </summary>
        public string pinID;

        /// <summary>
        /// Pinの端子名称
        /// </summary>
        public string terminalName;
        /// <summary>
        /// Pinの止具名称
        /// </summary>
        public string sealName;
        /// <summary>
        /// Pinのプラグ名称
        /// </summary>
        public string plugName;
        /// <summary>
        /// Pinのその他部品名称 ex. クランプ
        /// </summary>
        public string miscName;
        /// <summary>
        /// Pinのその他プロパティ
        /// </summary>
        public Dictionary<string, string> additionalProperty = new Dictionary<string, string>();
    } 
}
