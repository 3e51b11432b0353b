/*
 * Gathers pending SolidWorks renames and sketch errors, then reports them to the user through WPF
 * message boxes. PushChangeName queues a wrong name, its correct name, and the feature and/or
 * dimension to rename. ShowExistFeatureMessage or ShowMessageBox then lists every queued pair and,
 * on Yes, renames each dimension and feature before clearing the queue. PushInvalidSketchInfor
 * queues error messages that ShowInvalidSketchMessage shows one box at a time and then clears.
 * Entries must be pushed before a Show method is called, since each Show empties its list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
namespace MelmeTia
{
        using System.Collections.Generic;
        namespace RTComponentWizard
        {

                /// <summary>
                /// Holds two queues, rename entries and sketch errors, each cleared after being
                /// shown.
                /// </summary>
                public class c_changeSwFeature
                {
			private List<InvalidSketchInfor> m_arrInvalidSketch;

			/// <summary>
			/// One entry per distinct wrong name, in push order.
			/// </summary>
			private List<NeedChangeName> m_arrChangeName;

                        public c_changeSwFeature()
                        {
                                m_arrChangeName = new List<NeedChangeName>();
				m_arrInvalidSketch = new List<InvalidSketchInfor>();
                        }

                        /// <summary>
                        /// Only the first entry for a given wrong name is kept: pushing
                        /// "Boss1"-&gt;"BOSS1" then "Boss1"-&gt;"boss1" keeps the first pair.
                        /// Either the feature or the dimension may be null, and the Show methods
                        /// skip a null one. Always returns 0.
                        /// </summary>
                        public int PushChangeName(string strWrongName, string strCorrectName, Feature swfeat, Dimension swDim)
                        {
                                for (int i = 0; i < m_arrChangeName.Count; i++)
                                {
                                        if (m_arrChangeName[i].strWrongName.Equals(strWrongName))
                                        {
                                                return 0;
                                        }
                                }

                                NeedChangeName tempValue = new NeedChangeName(strWrongName, strCorrectName, swfeat, swDim);
                                m_arrChangeName.Add(tempValue);
                                return 0;
                        }

			/// <summary>
			/// Records the message and error type. Every call adds an entry, with no duplicate
			/// check. Always returns 0.
			/// </summary>
			public int PushInvalidSketchInfor(string strErrorMsg, MelmeTia.Utility.e_InvalidSketchErrorType errorType, ISketch swSketch)
			{
				InvalidSketchInfor tempValue = new InvalidSketchInfor();
				tempValue.errorType = errorType;
				tempValue.strErrorMsg = strErrorMsg;
				m_arrInvalidSketch.Add(tempValue);

				return 0;
			}

                        public void ClearListChangeName()
                        {
                                m_arrChangeName.Clear();
                        }

                        /// <summary>
                        /// Does nothing and returns false when no renames are queued. Otherwise it
                        /// shows the header text followed by one "wrong-&gt;correct" line per entry
                        /// in a Yes/No box. Returns true only when the user chose Yes; the queue is
                        /// cleared after either answer, so No discards the pending renames.
                        /// </summary>
                        public bool ShowExistFeatureMessage()
                        {
                                bool bChangeName = false;

                                if (m_arrChangeName.Count > 0)
                                {
                                        string strMessage = Resources.RTCSResource.LoadResource("RTCW_ExtrusionFeat_Exist") + "\n";
                                        for (int i = 0; i < m_arrChangeName.Count; i++)
                                        {
                                                NeedChangeName changeName = m_arrChangeName[i];
                                                strMessage = strMessage + changeName.strWrongName + "->" + changeName.strCorrectName + "\n";
                                        }

                                        string messageCaption = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                        MessageBoxResult result = MessageBox.Show(strMessage, messageCaption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                                        if (result == MessageBoxResult.Yes)
                                        {
                                                // Each entry's dimension is renamed before its
                                                // feature. When an entry has both, the dimension
                                                // gets the correct name without its "@" suffix and
                                                // the feature gets the full name.
                                                for (int i = 0; i < m_arrChangeName.Count; i++)
                                                {
                                                        if (m_arrChangeName[i].SwDimension != null)
                                                        {
                                                                string strTempValue = m_arrChangeName[i].strCorrectName;
                                                                // A dimension's correct name must contain "@"; the
                                                                // new name is the text before the last one. Example:
                                                                // "D1@Sketch1" gives iIndex 2, strDimValue
                                                                // "@Sketch1" and final name "D1". Without "@",
                                                                // LastIndexOf returns -1 and Substring throws.
                                                                int iIndex = strTempValue.LastIndexOf("@");
                                                                string strDimValue = strTempValue.Substring(iIndex);
                                                                string strFinalValue = strTempValue.Substring(0, strTempValue.Length - strDimValue.Length);
                                                                m_arrChangeName[i].SwDimension.Name = strFinalValue;
                                                        }

                                                        if (m_arrChangeName[i].SwFeature != null)
                                                        {
                                                                m_arrChangeName[i].SwFeature.Name = m_arrChangeName[i].strCorrectName;
                                                        }
                                                }
                                                // Shown after the loop, so it appears once for the
                                                // whole batch.
                                                MessageBox.Show(Resources.RTCSResource.LoadResource("RTCW_ChangeName_Succuss"), messageCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                                bChangeName = true;
                                        }
                                        // Reached on both Yes and No.
                                        ClearListChangeName();
                                }

                                return bChangeName;
                        }

                        /// <summary>
                        /// Same flow as ShowExistFeatureMessage; only the header resource differs.
                        /// </summary>
                        public bool ShowMessageBox() // 在重命名SolidWorks元素的时候发现名字有修改，提示给用户
                        {
                                bool bChangeName = false;

                                if (m_arrChangeName.Count > 0)
                                {
                                        string strMessage = Resources.RTCSResource.LoadResource("RTCW_CaseSensitive") + "\n";
                                        for (int i = 0; i < m_arrChangeName.Count; i++)
                                        {
                                                NeedChangeName changeName = m_arrChangeName[i];
                                                strMessage = strMessage + changeName.strWrongName + "->" + changeName.strCorrectName + "\n";
                                        }

                                        string messageCaption = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                        MessageBoxResult result = MessageBox.Show(strMessage, messageCaption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                                        if (result == MessageBoxResult.Yes)
                                        {
                                                // 用户确定修改
                                                for (int i = 0; i < m_arrChangeName.Count; i++)
                                                {
                                                        if (m_arrChangeName[i].SwDimension != null)
                                                        {
                                                                string strTempValue = m_arrChangeName[i].strCorrectName;
                                                                int iIndex = strTempValue.LastIndexOf("@");
                                                                string strDimValue = strTempValue.Substring(iIndex);
                                                                string strFinalValue = strTempValue.Substring(0, strTempValue.Length - strDimValue.Length);
                                                                m_arrChangeName[i].SwDimension.Name = strFinalValue;
                                                        }

                                                        if (m_arrChangeName[i].SwFeature != null)
                                                        {
                                                                m_arrChangeName[i].SwFeature.Name = m_arrChangeName[i].strCorrectName;
                                                        }
                                                }
                                                MessageBox.Show(Resources.RTCSResource.LoadResource("RTCW_ChangeName_Succuss"), messageCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                                bChangeName = true;
                                        }
                                        // As in ShowExistFeatureMessage, the queue is emptied
                                        // whatever the answer.
                                        ClearListChangeName();
                                }

                                return bChangeName;

                        }

			public int ClearInvalidSketchList()
			{
				m_arrInvalidSketch.Clear();
				return 0;
			}

			/// <summary>
			/// Shows each queued error message in its own modal OK box, in push order, then clears
			/// the list. The count is read before clearing so the caller learns how many errors
			/// were shown; 0 means none, and no box appeared.
			/// </summary>
			public int ShowInvalidSketchMessage()
			{
				int iTemp = m_arrInvalidSketch.Count;
				if(m_arrInvalidSketch.Count > 0)
				{
					string messageCaption = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
					for(int i = 0; i < m_arrInvalidSketch.Count; i++)
					{
						MessageBox.Show(m_arrInvalidSketch[i].strErrorMsg, messageCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
				ClearInvalidSketchList();
				return iTemp;

			}

                        /// <summary>
                        /// Read-only record of one pending rename; all values come from the
                        /// constructor.
                        /// </summary>
                        private class NeedChangeName
                        {
                                private string m_strWrongName;
                                private string m_strCorrectName;
                                private Feature m_SwFeature;
                                private Dimension m_SwDimension;

                                public NeedChangeName(string strWrongName, string strCorrectName, Feature swfeat, Dimension swDim)
                                {
                                        m_strCorrectName = strCorrectName;
                                        m_strWrongName = strWrongName;
                                        m_SwFeature = swfeat;
                                        m_SwDimension = swDim;
                                }

                                public string strWrongName
                                {
                                        get
                                        {
                                                return m_strWrongName;
                                        }
                                }

                                public Feature SwFeature
                                {
                                        get
                                        {
                                                return m_SwFeature;
                                        }
                                }

                                public Dimension SwDimension
                                {
                                        get
                                        {
                                                return m_SwDimension;
                                        }
                                }

                                public string strCorrectName
                                {
                                        get
                                        {
                                                return m_strCorrectName;
                                        }
                                }
                        }



			/// <summary>
			/// Message and error type of one sketch problem. The type is stored, but
			/// ShowInvalidSketchMessage displays only the message.
			/// </summary>
			private class InvalidSketchInfor
			{
				private string m_strErrorMsg;
				private MelmeTia.Utility.e_InvalidSketchErrorType m_errorType;
				public string strErrorMsg
				{
					get
					{
						return m_strErrorMsg;
					}
					set
					{
						m_strErrorMsg = value;
					}
				}

				public MelmeTia.Utility.e_InvalidSketchErrorType errorType
				{
					get
					{
						return m_errorType;
					}
					set
					{
						m_errorType = value;
					}
				}
			}
                }
        }
}
