/*
 * SWCompManager keeps one shared set of component lists: a main list, plus separate lists for
 * removed, new and updated components, each filled only through its own insert method. Callers
 * reach it through CreateInstance, which builds the single instance on first use. The two counters
 * are cached totals, so GetAllSWComponentNumber and GetAllSWConfigNumber return whatever the last
 * CalSWComponentNumber or CalSWConfigurationNumber call left there. ClearAllSWComponent empties
 * every list and zeroes both counters.
 */
using System.Collections.Generic;
using SWCommonComponents;
using SWCommonProperties;


namespace SWComponentManager
{
    public class SWCompManager
    {
        private List<SWCommonComponents.SWComponentBase> m_arrSWComponent;
        private List<SWCommonComponents.SWComponentBase> m_arrRemovedComponent;
        private List<SWCommonComponents.SWComponentBase> m_arrNewComponent;
        private List<SWCommonComponents.SWComponentBase> m_arrUpdateComponent;

        /// <summary>
        /// Holds the one instance that CreateInstance hands out; because it is static, its lists
        /// are shared by every caller in the process.
        /// </summary>
        private static SWCompManager s_SWCompManager;
        private int m_allComponentNumber;
        private int m_allConfigNumber;

        private SWCompManager() 
        {
            m_arrSWComponent = new List<SWComponentBase>();
            m_arrRemovedComponent = new List<SWComponentBase>();
            m_arrNewComponent = new List<SWComponentBase>();
            m_arrUpdateComponent = new List<SWComponentBase>();
        }

        public static SWCompManager CreateInstance() 
        {
            if (s_SWCompManager == null)
            {
                s_SWCompManager = new SWCompManager();
            }

            return s_SWCompManager;
        }

        public int InsertOneSWComponent(SWCommonComponents.SWComponentBase  swComp) 
        {
            m_arrSWComponent.Add(swComp);
            return 0;
        }

        /// <summary>
        /// Returns the first component in insertion order whose type matches, or null; later
        /// components of the same type are not reached.
        /// </summary>
        public SWCommonComponents.SWComponentBase GetSWComponentByType(EnumUtility.e_ComponentTypes compType)
        {
            for (int i = 0; i < m_arrSWComponent.Count; i++) 
            {
                if (m_arrSWComponent[i].ComponentType == compType) 
                {
                    return m_arrSWComponent[i];
                }
            }
            return null;
        }
        public int InsertOneRemoveSWComponent(SWCommonComponents.SWComponentBase swComp)
        {
            m_arrRemovedComponent.Add(swComp);
            return 0;
        }


        public int InsertOneNewSWComponent(SWCommonComponents.SWComponentBase swComp)
        {
            m_arrNewComponent.Add(swComp);
            return 0;
        }

        public int InsertOneUpdateSWComponent(SWCommonComponents.SWComponentBase swComp)
        {
            m_arrUpdateComponent.Add(swComp);
            return 0;
        }

        /// <summary>
        /// This getter and the three below return the internal list itself, so a caller that adds
        /// to it or clears it through the returned reference changes the manager's state.
        /// </summary>
        public List<SWComponentBase> GetAllRemoveSWComponent() 
        {
            return m_arrRemovedComponent;
        }
        public List<SWComponentBase> GetAllNewSWComponent()
        {
            return m_arrNewComponent;
        }

        public List<SWComponentBase> GetAllUpdateSWComponent()
        {
            return m_arrUpdateComponent;
        }

        public List<SWComponentBase> GetAllSWComponent()
        {
            return m_arrSWComponent;
        }

        public int GetAllSWComponentNumber()
        {
            return m_allComponentNumber;
        }

        public int GetAllSWConfigNumber() 
        {
            return m_allConfigNumber;
        }

        public int CalSWComponentNumber()
        {
            m_allComponentNumber = m_arrSWComponent.Count;
            return 0;
        }
    
        /// <summary>
        /// Adds the configuration counts of the new and updated lists to whatever total is already
        /// stored, without resetting it; only ClearAllSWComponent sets it back to zero. Example:
        /// starting from 0, new components with 2 and 3 configurations plus one update with 1 give
        /// 6. Components in the main and removed lists are not counted.
        /// </summary>
        public int CalSWConfigurationNumber()
        {
            for(int i=0; i< m_arrNewComponent.Count; i++)
            {
                List<SWConfigurations.SWConfigBase> arrConfig = m_arrNewComponent[i].GetAllCompConfiguration();
                m_allConfigNumber += arrConfig.Count;
            }

            for (int i = 0; i < m_arrUpdateComponent.Count; i++)
            {
                List<SWConfigurations.SWConfigBase> arrConfig = m_arrUpdateComponent[i].GetAllCompConfiguration();
                m_allConfigNumber += arrConfig.Count;
            }
            return 0;
        }

        public int ClearAllSWComponent() 
        {
            m_arrSWComponent.Clear();
            m_arrUpdateComponent.Clear();
            m_arrNewComponent.Clear();
            m_arrRemovedComponent.Clear();
            m_allConfigNumber = 0;
            m_allComponentNumber = 0;
            return 0;
        }

        /// <summary>
        /// Leaves the removed, new and updated lists and both counters untouched, so a stored
        /// config total still reflects those lists.
        /// </summary>
        public int ClearSWComponent()
        {
            m_arrSWComponent.Clear();
            return 0;
        }
    }
}
