/*
 * Describes a code generation project and stores it as a binary file. Save stamps the target path
 * onto the project and writes it with BinaryFormatter. Load reads it back through ProjectBinder,
 * which refuses any type outside the project's own set, then stamps the path it actually read
 * from. CreateProjectFile saves a fresh, empty project at once. The events hand their handlers the
 * project inside a ProjectStateEvent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.XPath;
using CodeGeneratorPro.CodeComponents;

namespace CodeGeneratorPro.Components
{
	public class ProjectStateEvent: EventArgs
	{
		private Project _project;
		public Project GetProject
		{
			get
			{
				return this._project;
			}
			set
			{
				this._project = value;
			}
		}
	}

	/// <summary>
	/// Holds information about a CodeGeneratorPro Project
	/// </summary>
	[Serializable]
	public class Project
	{
		#region Attributes

		private string _SQLConnection;
		private string _FilePath;
		private LanguageType _Language;
		private string _Name;
		private DatabaseType _DataBaseType;
		private bool _ShowComments;
		private bool _ShowSummary;
		private bool _ShowRegions;
		private Tables _tables;

		/// <summary>
		/// Not written to the file, so a loaded project has no OwnerWindow until the caller sets
		/// one.
		/// </summary>
		[NonSerialized]
		public MainForm OwnerWindow;
		#endregion Attributes

		#region Event declarations

		public event EventHandler Saved;

		public event EventHandler _ProjectStateChanged;

		/// <summary>
		/// Has no backing field of its own: subscribing here adds the handler to
		/// _ProjectStateChanged, so it runs whenever that event is raised.
		/// </summary>
		public event EventHandler ConnectionStringChanged
		{
			add { this._ProjectStateChanged += value; }
			remove { this._ProjectStateChanged -= value; }
		}

		public event EventHandler Loaded;

		public event EventHandler Created;

		/// <summary>
		/// Inside Project this delegate hides System.EventHandler, so every event above hands its
		/// handlers a ProjectStateEvent.
		/// </summary>
		public delegate void EventHandler(object sender, ProjectStateEvent e);

		#endregion  

		#region Constructors
		public Project()
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The connectionstring for the connection to the database
		/// </summary>
		public string ConnectionString
		{
			get { return this._SQLConnection; }
			set { this._SQLConnection = value; }
		}

		/// <summary>
		/// The name of the project
		/// </summary>
		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		/// <summary>
		/// The tables from the database
		/// </summary>
		[Browsable(false)]
		public Tables DBTables     // Will not be shown in the PropertyGrid
		{
			get 
			{
				// Created on first read, so the property never returns null.
				if (this._tables == null)
					this._tables = new Tables();

				return this._tables; 
			}
		}

		/// <summary>
		/// Path to where the projectfile was saved
		/// </summary>
		public string FilePath { get { return this._FilePath; } }

		/// <summary>
		/// Language that is used for code
		/// </summary>
		[Browsable(false)]
		public LanguageType Language
		{
			get{ return this._Language; }
			set{ this._Language = value; }
		}

		[Browsable(false)]
		public DatabaseType DataBaseType
		{
			get { return this._DataBaseType; }
			set { this._DataBaseType = value; }
		}
	
		[Browsable(false)]
		public bool ShowComments
		{
			get { return this._ShowComments; }
			set { this._ShowComments = value; }
		}

		[Browsable(false)]
		public bool ShowSummary
		{
			get { return this._ShowSummary; }
			set { this._ShowSummary = value; }
		}

		[Browsable(false)]
		public bool ShowRegions
		{
			get { return this._ShowRegions; }
			set { this._ShowRegions = value; }
		}

		#endregion Properties

		#region Methods

		public static void Save(string Filepath, ref Project pro)
		{
			IFormatter formatter = new BinaryFormatter();
			// Set before serializing, so the path is written into the file too; FileMode.Create
			// then replaces any existing file.
			pro._FilePath = Filepath;
			Stream stream
				= new FileStream(Filepath, FileMode.Create, FileAccess.Write, FileShare.None);
			try
			{
				formatter.Serialize(stream, pro);
			}
			finally
			{
				stream.Close();
			}
		}

		public static Project Load(string Filepath)
		{
			Project proj;

			FileStream fs = new System.IO.FileStream(Filepath,FileMode.Open,FileAccess.Read);

			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				// Each type name in the stream goes through ProjectBinder. An unlisted one throws
				// SerializationException here; the stream is still closed and the exception
				// reaches the caller.
				formatter.Binder = new ProjectBinder();
				proj = (Project) formatter.Deserialize(fs); 
			}
			finally
			{
				fs.Close();
			}

			// Overrides the path stored at save time, so a moved or copied file reports where it
			// was loaded from.
			proj._FilePath = Filepath;
			return proj;
		}

		public static Project CreateProjectFile(string Filepath)
		{
			// Saved with a null name and connection string, the enums at their zero value, all
			// flags false and no tables.
			Project p = new Project();
			Save(Filepath, ref p);
			return p;
		}

		#endregion Methods
	}

	/// <summary>
	/// Lets a project file hold only the types that a project is made of
	/// </summary>
	internal sealed class ProjectBinder : SerializationBinder
	{
		private static readonly Type[] _ProjectTypes = new Type[]
			{ typeof(Project), typeof(Tables), typeof(SQLTable), typeof(LanguageType), typeof(DatabaseType), typeof(ArrayList) };

		/// <summary>
		/// Matches on the full type name alone and ignores the assembly name. A new class-typed
		/// field added to Project, Tables or SQLTable must be listed in _ProjectTypes, or loading a
		/// file that holds it fails.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			foreach (Type type in _ProjectTypes)
			{
				if (type.FullName == typeName)
					return type;
			}
			throw new SerializationException("The file holds a " + typeName + ", which is not part of a project.");
		}
	}
}
