/*
 * Abstract DependencyObject base holding a protected version value for subclasses.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrivaTra.JBCCore
{
	abstract class JBCObj : DependencyObject
	{
		protected double version;

		protected JBCObj()
		{
		}
	}
}
