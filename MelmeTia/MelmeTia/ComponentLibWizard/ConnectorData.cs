/*
 * Holds the pins of a connector part as a list of PinData.
 */
using System.Collections.Generic;

namespace MelmeTia.ComponentLibWizard
{
    /// <summary>
    /// Connector搭載部品の情報を保持するクラス
    /// </summary>
    public class ConnectorData
    {
        /// <summary>
        /// Pinの情報
        /// </summary>
        public List<PinData> PinDataList;


        public ConnectorData()
        {
            // The list starts empty, so pins can be added right after construction.
            PinDataList = new List<PinData>();
        }
    }
}
