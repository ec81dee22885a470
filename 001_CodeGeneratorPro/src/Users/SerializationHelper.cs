/*
 * Writes any serializable object to a file as BinaryFormatter bytes turned into base64 text and
 * passed through DataProtection.Encrypt with the User store. It reads such a file back by the
 * reverse steps. Serialize lets every failure reach the caller, while Deserialize returns null
 * instead.
 */
using System;
using System.IO;			//for file access
using System.Xml.XPath;		//for the serialization
using System.Runtime.Serialization.Formatters.Binary; // Serialization

using CodeGeneratorPro.Components;

namespace CodeGeneratorPro.Users
	// Provides methods for serializing and deserializing encrypted data
{
	public class SerializationHelper
	{
		public static void Serialize(object data, string filePath)
		{
			try
			{
				/* Create file for writing */
				StreamWriter sw = new StreamWriter(filePath, false);
				// The writer, opened with append false, has already emptied the file, so if
				// encryption fails the file is closed with nothing written.
				try
				{
					/* Serialize to data string  */
					MemoryStream ms = new MemoryStream();
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize (ms, data);
					string serializedString = System.Convert.ToBase64String(ms.GetBuffer());

					/* Encrypt serialized string for protection */
					string encDString = Users.DataProtection.Encrypt(serializedString,DataProtection.Store.User);
						
					/* Save serialized data */
					sw.Write (encDString);
				}
				finally
				{
					sw.Flush();
					sw.Close();
				}
			}
			catch
			{
				// The caller is told that the data was not saved
				throw;
			}
		}
			
		public static object Deserialize(string filePath)
		{
			object output = new object();

			try
			{
				/* Open serialized file for reading */
				StreamReader sr = new StreamReader(filePath);

				try
				{
					using (sr)
					{
						/* Decrypt file */
						string encodedData = sr.ReadToEnd();
						byte[] serializedData = 
							System.Convert.FromBase64String(Users.DataProtection.Decrypt(encodedData,DataProtection.Store.User));

						/* Deserialize */
						MemoryStream ms = new MemoryStream(serializedData);
						BinaryFormatter bf = new BinaryFormatter();
						output = bf.Deserialize(ms);
					}
						// user entry in file erroneous
				}
				catch
				{
					// Any failure in decryption, base64 decoding or deserializing gives null.
					output = null;
				}
				finally
				{
					sr.Close();
				}
				return output;
			}
			catch
			{

				// A file that cannot be opened also gives null, so callers cannot tell a missing
				// file from a damaged one.
				return null;
			}

		}
		}
}
