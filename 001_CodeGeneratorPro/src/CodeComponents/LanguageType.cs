namespace CodeGeneratorPro.CodeComponents
{
	/// <summary>
	/// Language that the code is written in
	/// </summary>
	public enum LanguageType
	{
		CSharp,
		VisualBasic
	}
}
