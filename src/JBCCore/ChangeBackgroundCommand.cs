using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the card background
	//eg. blank, flowers, box, etc
	internal class ChangeBackgroundCommand : ICommand
	{
		private int _BackgroundNumber;
		private int _PrevBackgroundNumber;
		private JBCCard _UiElement;

		/// <summary>
		/// prevNumber must be read from the card before the change, since undo writes it back as
		/// given.
		/// </summary>
		public ChangeBackgroundCommand( int number, int prevNumber, JBCCard uiElement )
		{
			_BackgroundNumber = number;
			_PrevBackgroundNumber = prevNumber;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurBg = _BackgroundNumber;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurBg = _PrevBackgroundNumber;
		}
	}
}
