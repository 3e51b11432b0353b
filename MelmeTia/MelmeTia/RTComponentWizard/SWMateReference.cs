/*
 * Holds one mate definition: a name, two description strings, a check box model and a list of
 * reference entities. Each entity carries integer codes and display strings for entity type, mate
 * type and alignment, plus a reference index. Entities are added with InsertOneMateRefEntity or
 * copied from another instance with Copy. The three message methods turn the entity with the
 * primary, secondary or tertiary reference index into a display string. SWMateRefEntiy is the
 * entity record, and its Copy duplicates all seven fields.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard
{
    public class SWMateReference
    {
        /// <summary>
        /// Created empty in the constructor, so it is never null; entries stay in insertion order,
        /// which decides the entity the message methods pick when indices repeat.
        /// </summary>
        private List<SWMateRefEntiy> m_arrMateRefEntiy;
        private string m_strMateName;
        private string m_strMateRequireDes;
        private string m_strMateExistDes;
        /// <summary>
        /// Not copied by Copy; a copied reference has no check box model until one is set.
        /// </summary>
        private CheckBoxModel m_mateCheckBoxModel;

        public SWMateReference()
        {
            m_arrMateRefEntiy = new List<SWMateRefEntiy>();
        }

        #region 属性
        public Utility.CheckBoxModel mateCheckBoxModel
        {
            get { return m_mateCheckBoxModel; }
            set { m_mateCheckBoxModel = value; }
        }
        public string strMateName
        {
            get { return m_strMateName; }
            set { m_strMateName = value; }
        }
        public string strMateRequireDes
        {
            get { return m_strMateRequireDes; }
            set { m_strMateRequireDes = value; }
        }
        public string strMateExistDes
        {
            get { return m_strMateExistDes; }
            set { m_strMateExistDes = value; }
        }
        #endregion

        #region 函数
        /// <summary>
        /// Appends fresh copies of the source entities after any entities already held, so copying
        /// into a new instance gives an independent list while copying twice doubles the entries.
        /// The name and both descriptions are overwritten.
        /// </summary>
        public void Copy(SWMateReference swSrcMate)
        {
            List<SWMateRefEntiy> arrTmpMateRefEntity = swSrcMate.GetAllMateRefEntity();
            for (int i = 0; i < arrTmpMateRefEntity.Count; i++)
            {
                SWMateRefEntiy tmpSWMateRefEntity = new SWMateRefEntiy();
                tmpSWMateRefEntity.Copy(arrTmpMateRefEntity[i]);
                m_arrMateRefEntiy.Add(tmpSWMateRefEntity);
            }
            m_strMateName = swSrcMate.strMateName;
            m_strMateRequireDes = swSrcMate.strMateRequireDes;
            m_strMateExistDes = swSrcMate.strMateExistDes;
        }

        public int InsertOneMateRefEntity(
            int iEntityType,
            int iMateType,
            int iAlignment,
            int iEntityIndex,
            string strEntityType,
            string strMateType,
            string strAlignment)
        {
            // The seven values are stored as given; nothing checks that the codes and strings
            // agree.
            SWMateRefEntiy tmpSWMateRefEntity = new SWMateRefEntiy(iEntityType,
            iMateType,
            iAlignment,
            iEntityIndex,
            strEntityType,
            strMateType,
            strAlignment);

            // Always returns 0.
            m_arrMateRefEntiy.Add(tmpSWMateRefEntity);
            return 0;
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that adds or removes items changes this
        /// object.
        /// </summary>
        public List<SWMateRefEntiy> GetAllMateRefEntity()
        {
            return m_arrMateRefEntiy;
        }

        public int GetMateRefEntityCount()
        {
            return m_arrMateRefEntiy.Count;
        }

        /// <summary>
        /// Stops at the first entity whose index equals the primary reference value. Non-empty
        /// parts are joined with " , " and alignment ends with " ; ". Example: "Face",
        /// "Coincident", "Aligned" gives "Face , Coincident , Aligned ; ", and with empty alignment
        /// it gives "Face , Coincident , ". No match yields "". The strings must be non-null,
        /// because Equals is called on them.
        /// </summary>
        public string GetPrimaryEntityMessage()
        {
            string strMessage = "";
            for (int i = 0; i < m_arrMateRefEntiy.Count; i++)
            {
                if (m_arrMateRefEntiy[i].iEntityIndex
                    == System.Convert.ToInt32(SolidWorks.Interop.swconst.swMateReferenceIndex_e.swMateReferencePrimary))
                {
                    //EntityType
                    string strEntityTypeTmp = m_arrMateRefEntiy[i].strEntityType;
                    if (!strEntityTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strEntityTypeTmp + " , ";
                    }
                    //MateType
                    string strMateTypeTmp = m_arrMateRefEntiy[i].strMateType;
                    if (!strMateTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strMateTypeTmp + " , ";
                    }
                    //Alignment
                    string strAlignmentTmp = m_arrMateRefEntiy[i].strAlignment;
                    // Both branches break, so only one primary entity ever contributes, whether or
                    // not alignment text is present.
                    if (!strAlignmentTmp.Equals(""))
                    {
                        strMessage = strMessage + strAlignmentTmp + " ; ";
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

            }
            return strMessage;
        }

        /// <summary>
        /// Same format and rules as the primary message, selecting the secondary reference index.
        /// </summary>
        public string GetSecondEntityMessage()
        {
            string strMessage = "";
            for (int i = 0; i < m_arrMateRefEntiy.Count; i++)
            {
                if (m_arrMateRefEntiy[i].iEntityIndex
                    == System.Convert.ToInt32(SolidWorks.Interop.swconst.swMateReferenceIndex_e.swMateReferenceSecondary))
                {
                    //EntityType
                    string strEntityTypeTmp = m_arrMateRefEntiy[i].strEntityType;
                    if (!strEntityTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strEntityTypeTmp + " , ";
                    }
                    //MateType
                    string strMateTypeTmp = m_arrMateRefEntiy[i].strMateType;
                    if (!strMateTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strMateTypeTmp + " , ";
                    }
                    //Alignment
                    string strAlignmentTmp = m_arrMateRefEntiy[i].strAlignment;
                    if (!strAlignmentTmp.Equals(""))
                    {
                        strMessage = strMessage + strAlignmentTmp + " ; ";
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

            }
            return strMessage;
        }

        /// <summary>
        /// Same format and rules again, selecting the tertiary reference index.
        /// </summary>
        public string GetTertiaryEntityMessage()
        {
            string strMessage = "";
            for (int i = 0; i < m_arrMateRefEntiy.Count; i++)
            {
                if (m_arrMateRefEntiy[i].iEntityIndex
                    == System.Convert.ToInt32(SolidWorks.Interop.swconst.swMateReferenceIndex_e.swMateReferenceTertiary))
                {
                    //EntityType
                    string strEntityTypeTmp = m_arrMateRefEntiy[i].strEntityType;
                    if (!strEntityTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strEntityTypeTmp + " , ";
                    }
                    //MateType
                    string strMateTypeTmp = m_arrMateRefEntiy[i].strMateType;
                    if (!strMateTypeTmp.Equals(""))
                    {
                        strMessage = strMessage + strMateTypeTmp + " , ";
                    }
                    //Alignment
                    string strAlignmentTmp = m_arrMateRefEntiy[i].strAlignment;
                    if (!strAlignmentTmp.Equals(""))
                    {
                        strMessage = strMessage + strAlignmentTmp + " ; ";
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

            }
            return strMessage;
        }
        #endregion
    }

    /// <summary>
    /// One reference entity: integer codes, their display strings, and the reference index that
    /// groups entities into primary, secondary and tertiary.
    /// </summary>
    public class SWMateRefEntiy
    {
        private int m_iEntityType;
        private int m_iMateType;
        private int m_iAlignment;
        private int m_iEntityIndex;
        private string m_strEntityType;
        private string m_strMateType;
        private string m_strAlignment;


        public SWMateRefEntiy(
            int iEntityType,
            int iMateType,
            int iAlignment,
            int iEntityIndex,
            string strEntityType,
            string strMateType,
            string strAlignment)
        {
            m_iEntityType = iEntityType;
            m_iMateType = iMateType;
            m_iAlignment = iAlignment;
            m_iEntityIndex = iEntityIndex;
            m_strEntityType = strEntityType;
            m_strMateType = strMateType;
            m_strAlignment = strAlignment;
        }

        /// <summary>
        /// Leaves every string null, so such an entity must be filled by Copy or the setters before
        /// a message method reads it.
        /// </summary>
        public SWMateRefEntiy()
        {
        }

        #region 函数
        /// <summary>
        /// Copies every field, including the alignment text, which has no setter and can otherwise
        /// be set only through the constructor.
        /// </summary>
        public void Copy(SWMateRefEntiy swSrcMateEntity)
        {
            m_iEntityType = swSrcMateEntity.iEntityType;
            m_iMateType = swSrcMateEntity.iMateType;
            m_iAlignment = swSrcMateEntity.iAlignment;
            m_iEntityIndex = swSrcMateEntity.iEntityIndex;
            m_strEntityType = swSrcMateEntity.strEntityType;
            m_strMateType = swSrcMateEntity.strMateType;
            m_strAlignment = swSrcMateEntity.strAlignment;
        }
        #endregion

        #region 属性
        public int iEntityType
        {
            get { return m_iEntityType; }
            set { m_iEntityType = value; }
        }
        public int iMateType
        {
            get { return m_iMateType; }
            set { m_iMateType = value; }
        }
        public int iAlignment
        {
            get { return m_iAlignment; }
            set { m_iAlignment = value; }
        }
        public int iEntityIndex
        {
            get { return m_iEntityIndex; }
            set { m_iEntityIndex = value; }
        }
        public string strEntityType
        {
            get { return m_strEntityType; }
            set { m_strEntityType = value; }
        }
        public string strMateType
        {
            get { return m_strMateType; }
            set { m_strMateType = value; }
        }
        public string strAlignment
        {
            get { return m_strAlignment; }
        }
        #endregion
    }
}
