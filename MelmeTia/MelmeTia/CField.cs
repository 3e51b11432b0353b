/*
 * Holds one field's settings as plain get/set properties over private fields, with no checks or
 * logic of its own. The constructor sets the starting state: every string is empty rather than
 * null, the type, delimiter and tag codes are -1, the character count is 0 and the contain flag is
 * false, so a new instance can be read before anything is assigned.
 */
namespace MelmeTia
{
	public class CField
	{
		public CField()
		{
			m_strFieldName = "";
			m_strFieldData = "";
			m_strSpecCharacter = "";
			m_strCustomName = "";
			m_nDeliminator = -1;
			m_nFieldType = -1;
			m_nCharacterNumber = 0;
			m_nTagType = -1;
			m_bContain = false;
		}
		private string m_strFieldName;
		public string CustomName
		{
			set
			{
				m_strCustomName = value;
			}
			get
			{
				return m_strCustomName;
			}
		}
		public int CharacterNumber
		{
			set
			{
				m_nCharacterNumber = value;
			}
			get
			{
				return m_nCharacterNumber;
			}
		}
		public string SpecCharacter
		{
			set
			{
				m_strSpecCharacter = value;
			}
			get
			{
				return m_strSpecCharacter;
			}
		}
		private string m_strFieldData;
		private string m_strSpecCharacter;
		private int m_nFieldType;
		private int m_nDeliminator;
		private int m_nTagType;
		private int m_nCharacterNumber;
		private bool m_bContain;
		private string m_strCustomName;
		public string FieldName
		{
			set
			{
				m_strFieldName = value;
			}
			get
			{
				return m_strFieldName;
			}
		}
		public int FieldType
		{
			set
			{
				m_nFieldType = value;
			}
			get
			{
				return m_nFieldType;
			}
		}
		public string FieldData
		{
			set
			{
				m_strFieldData = value;
			}
			get
			{
				return m_strFieldData;
			}
		}
		/// <summary>
		/// Reads and writes m_nDeliminator; the property and field names differ, so search for both
		/// when tracing uses.
		/// </summary>
		public int DeliminatorType
		{
			set
			{
				m_nDeliminator = value;
			}
			get
			{
				return m_nDeliminator;
			}
		}
		public int TagType
		{
			set
			{
				m_nTagType = value;
			}
			get
			{
				return m_nTagType;
			}
		}
		public bool IsContainDelimiter
		{
			set
			{
				m_bContain = value;
			}
			get
			{
				return m_bContain;
			}
		}
	}
}
