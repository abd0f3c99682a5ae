using System;

namespace Solvovo.Foundations.Modules.NameValidationServiceModule.Interface
{
	[Serializable]
	public class NameValidationError
	{
		public NameValidationError(string message)
		{
			this._message = message;
		}

		public string Message
		{
			get
			{
				return this._message;
			}
		}

		/// <summary>
		/// Always true, even when the message is null or empty.
		/// </summary>
		public bool HasError
		{
			get
			{
				return true;
			}
		}

		private string _message;
	}
}
