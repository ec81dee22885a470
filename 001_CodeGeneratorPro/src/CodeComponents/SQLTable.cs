using System;

namespace CodeGeneratorPro.CodeComponents
{
	/// <summary>
	/// A table of the project's database. It is saved with its project.
	/// </summary>
	[Serializable]
	public class SQLTable
	{
	}
}
