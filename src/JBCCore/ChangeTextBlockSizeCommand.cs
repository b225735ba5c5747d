using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the font size used
	//by the text block
	internal class ChangeTextBlockSizeCommand : ICommand
	{
		private int _Val;
		private int _PrevVal;
		private JBCCard _UiElement;

		/// <summary>
		/// Whole-number sizes only; the block current when this runs receives the value.
		/// </summary>
		public ChangeTextBlockSizeCommand( int val, int prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.FntSz = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.FntSz = _PrevVal;
		}
	}
}
