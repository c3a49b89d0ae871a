using System;

namespace TORTEZA.DalvoNix
{
	/// <summary>
	/// Object of this class defines a mailbox ID.
	/// </summary>
	[Serializable()]
	public class MailboxID
	{
		#region Classand Interface
		/// <summary>
		/// Reader ID
		/// </summary>
		public string m_strReaderID;

		/// <summary>
		/// MailboxID
		/// </summary>
		public string m_strMailboxID;
		#endregion
		
		#region Constructor
		/// <summary>
		/// Construction
		/// </summary>
		public MailboxID()
		{
			m_strReaderID = null;
			m_strMailboxID = null;
		}

		/// <summary>
		/// Construction
		/// </summary>
		public MailboxID(MailboxID p_objMailboxID)
		{
			m_strReaderID = p_objMailboxID.m_strReaderID;
			m_strMailboxID = p_objMailboxID.m_strMailboxID;
		}

		/// <summary>
		/// Construction
		/// </summary>
		public MailboxID(string p_strReaderID, string p_strMailboxID)
		{
			m_strReaderID = p_strReaderID;
			m_strMailboxID = p_strMailboxID;
		}
		#endregion

		#region Override Functions
		public override bool Equals(object obj)
		{
			// The types must match exactly, so a subclass never compares equal.
			if (obj == null || obj.GetType() != typeof(MailboxID))
				return false;

			MailboxID objMailboxID = (MailboxID)obj;
			if (string.Equals(objMailboxID.m_strMailboxID, this.m_strMailboxID) && string.Equals(objMailboxID.m_strReaderID, this.m_strReaderID))
				return true;
			else return false;
		}

		/// <summary>
		/// Hashes the same two fields that Equals compares, so equal IDs always give equal hashes.
		/// Null fields are joined as empty strings.
		/// </summary>
		public override int GetHashCode()
		{
			return (m_strReaderID + "_" + m_strMailboxID).GetHashCode();
		}
		#endregion

		#region Operations
		/// <summary>
		/// Returns an unique ID string which combines 
		///	ReaderID and MailboxID with the default format. For example: 
		///	A class with ReaderID '2' and MailboxID '5', will be return "2_5".
		/// </summary>
		/// <returns>Return this mailboxID's combined string</returns>
		public string GetUniqueID()
		{
			// A null field leaves its side empty, e.g. reader "2" with no mailbox gives "2_".
			return m_strReaderID + "_" + m_strMailboxID;
		}
		#endregion
	}
}
