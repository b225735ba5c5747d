using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the font used by the
	//text block
	internal class ChangeTextBlockFontCommand : ICommand
	{
		private string _Val;
		private string _PrevVal;
		private JBCCard _UiElement;

		/// <summary>
		/// The font is held by name only; the block current at run time receives it.
		/// </summary>
		public ChangeTextBlockFontCommand( string val, string prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.FntName = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.FntName = _PrevVal;
		}
	}
}
