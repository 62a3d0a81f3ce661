/*
 * Carries one question request, either as free text or as query arguments, plus the place it came
 * from; each constructor fills one form and leaves the other null.
 */
using System.Runtime.CompilerServices;

namespace ServiceDesktop.Infrastructure.Plugins
{
	public class QAData
	{
		private string m_actionFrom;

		private QAFrom m_QAFrom;

		private string m_question;

		private string m_productMsg;

		private QAQueryArgs m_queryArgs;

		public string ActionFrom
		{
			get
			{
				return this.m_actionFrom;
			}
			set
			{
				this.m_actionFrom = value;
			}
		}

		public QAFrom QAFrom
		{
			get
			{
				return this.m_QAFrom;
			}
			set
			{
				this.m_QAFrom = value;
			}
		}

		public string Question
		{
			get
			{
				return this.m_question;
			}
			set
			{
				this.m_question = value;
			}
		}

		public string ProductMsg
		{
			get
			{
				return this.m_productMsg;
			}
			set
			{
				this.m_productMsg = value;
			}
		}

		public QAQueryArgs QAQueryArgs
		{
			get
			{
				return this.m_queryArgs;
			}
			set
			{
				this.m_queryArgs = value;
			}
		}

		public QAData()
		{
		}

		/// <summary>
		/// Question stays null; only the query-argument form is filled.
		/// </summary>
		public QAData(QAQueryArgs queryArgs, string actionFrom)
		{
			this.QAQueryArgs = queryArgs;
			this.ActionFrom = actionFrom;
		}

		/// <summary>
		/// Chains to the two-argument constructor, so ActionFrom is null.
		/// </summary>
		public QAData(QAQueryArgs queryArgs) : this(queryArgs, null)
		{
			this.QAQueryArgs = queryArgs;
		}

		/// <summary>
		/// QAQueryArgs stays null; no constructor sets QAFrom or ProductMsg.
		/// </summary>
		public QAData(string question, string actionFrom)
		{
			this.Question = question;
			this.ActionFrom = actionFrom;
		}

		/// <summary>
		/// ActionFrom is left null.
		/// </summary>
		public QAData(string question) : this(question, null)
		{
		}
	}
}
