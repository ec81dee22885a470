namespace CodeGeneratorPro.CodeComponents
{
	/// <summary>
	/// Kind of database that the project reads its tables from
	/// </summary>
	public enum DatabaseType
	{
		SQLServer
	}
}
