using System;
using System.Windows.Forms;

namespace CodeGeneratorPro
{
	static class Program
	{
		/// <summary>
		/// The main entry point of CodeGeneratorPro
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
