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
		/// True when there is a message saying why the name can't be taken.
		/// </summary>
		public bool HasError
		{
			get
			{
				return !String.IsNullOrEmpty(this._message);
			}
		}

		private string _message;
	}
}
