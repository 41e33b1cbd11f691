using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System;
using UnityEngine;

public static class Utilities
{
	// Functions to help debugging
	/// <summary>
	/// A log message with a time and date stamp added
	/// </summary>
	/// <param name="Output"></param>
	public static void LogDate(string Output)
	{
		string outputMessage = "[" + DateTime.Now + "]- " + Output;
		Debug.Log(outputMessage);
	}
	
	/// <summary>
	/// An error message with a time and date stamp added
	/// </summary>
	/// <param name="Output"></param>
	public static void LogDateError(string Output)
	{
		Debug.LogError("[" + DateTime.Now + "]- " + Output);
	}
	
	/// <summary>
	/// A warning message with a time and date stamp added
	/// </summary>
	/// <param name="Output"></param>
	public static void LogDateWarning(string Output)
	{
		Debug.LogWarning("[" + DateTime.Now + "]- " + Output);	
	}
	
	public static void Log(GameObject GameObject, string LogOutput)
	{
		// The instance ID tells apart objects that share a name.
		Debug.Log(GameObject.name + "(" + GameObject.GetInstanceID() + "): " + LogOutput);	
	}
	
	public static void LogError(GameObject GameObject, string LogOutput)
	{
		Debug.LogError(GameObject.name + "(" + GameObject.GetInstanceID() + "): " + LogOutput);	
	}

	// Extended io functions to store objects
	public static void Save<T>(string prefKey, T Obj)
	{
		// The binder is attached on first use, before anything is serialized.
		if (!bfinit) 
		{
			bf.Binder = new VersionDeserializationBinder();
			bfinit = true;
		}
		
		MemoryStream stream = new MemoryStream();
		bf.Serialize(stream, Obj);
		string data = Convert.ToBase64String(stream.ToArray());
		// Stored as Base64 because PlayerPrefs holds strings, not bytes.
		PlayerPrefs.SetString(prefKey, data);
	}
	
	// Extended io functions to load objects
	public static T Load<T>(string prefKey)
	{
		// A missing key yields default(T): null for references, zero for value types.
		if (!PlayerPrefs.HasKey(prefKey)) 
		{
			return default(T);
		}
		
		if (!bfinit) 
		{
			bf.Binder = new VersionDeserializationBinder();
			bfinit = true;
		}
		
		string data = PlayerPrefs.GetString(prefKey);
		MemoryStream stream = new MemoryStream(Convert.FromBase64String(data));
		T Obj = (T)bf.Deserialize (stream);
		return Obj;	
	}
	
	
	public static string ByteToString( byte[] buff)
	{
		string sbinary = "";
		
		for (int i = 0; i < buff.Length; i++)
	    {
		 // Two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF". An empty array gives
		 // an empty string.
		 sbinary += buff[i].ToString("X2"); // hex format
	    }
		return (sbinary);
  }
	
	public sealed class VersionDeserializationBinder : SerializationBinder 
		{ 
		   public override Type BindToType( string assemblyName, string typeName )
		   { 
		      if ( !string.IsNullOrEmpty( assemblyName ) && !string.IsNullOrEmpty( typeName ) ) 
		      { 
		         Type typeToDeserialize = null; 
		           
		            // The stored assembly name is replaced with this one, so only the type name
		            // decides the match.
		            assemblyName = Assembly.GetExecutingAssembly().FullName; 
		              
		            // The following line of code returns the type. 
		            typeToDeserialize = Type.GetType(String.Format("{0}, {1}",  typeName, assemblyName)); 

		            // Null when no such type exists in this assembly.
		            return typeToDeserialize; 
		         } 
		        
		      // When either name is empty, no binding is chosen and the formatter resolves the
		      // type itself.
		      return null; 
		   } 
		}
	
	private static bool bfinit = false;
	
	static BinaryFormatter bf = new BinaryFormatter();
	
	// A useful function to generate challenges based on a key and a message
	public static string HMACMD5(string key, string message)
	{
	
		// HMAC-MD5 over ASCII bytes. Characters outside ASCII become '?', so differing non-ASCII
		// inputs can hash alike.
		MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
		
		byte[] Mess = Encoding.ASCII.GetBytes(message);
		byte[] Key = Encoding.ASCII.GetBytes(key);
		
                // initializing ipad, opad and 
                //two intermediate strings.
                byte[] ipad = new byte[64];       
                byte[] opad = new byte[64];
                // Inner block: 64 pad bytes followed by the message.
                byte[] strTemp = new byte[64 + Mess.Length];
                // Outer block: 64 pad bytes followed by the 16-byte inner digest, 80 in all.
                byte[] HashedStr = new byte[80];

                //compressing key if it's greater than 64 characters
                if (Key.Length > 64)
                {
                    // A key over 64 bytes is replaced by its 16-byte MD5 and then padded like a
                    // short key.
                    Key = md5Hasher.ComputeHash(Key);
                }

                // initializing ipad and opad
                int i;
                // Both pads are filled with their constants first, so bytes past the key act as
                // zero key bytes.
                for (i = 0; i < 64; i++)
                {
                    strTemp[i] = ipad[i] = 0x36;
                    HashedStr[i] = opad[i] = 0x5C;
                }

                // xoring the key with ipad and opad values
                for (i = 0; i < Key.Length; i++)
                {
                    ipad[i] = (byte)(Key[i] ^ 0x36);
                    strTemp[i] = (byte)(ipad[i] & 0xFF);

                    opad[i] = (byte)(Key[i] ^ 0x5c);
                    HashedStr[i] = (byte)(opad[i] & 0xff);
                }

                // combining padded key with message
                for (i = 0; i < Mess.Length; i++)
                {
                    strTemp[64 + i] = (byte)(Mess[i] & 0xff);
                }
                // The inner digest covers the keyed inner pad plus the message.
                byte[] tmp1 = md5Hasher.ComputeHash(strTemp);

                for (i = 0; i < 16; i++)
                {
                    HashedStr[64 + i] = tmp1[i];
                }
                byte[] result = md5Hasher.ComputeHash(HashedStr);



            // Returns 32 uppercase hex characters, two per digest byte.
            return ByteToString(result);
	}
}
