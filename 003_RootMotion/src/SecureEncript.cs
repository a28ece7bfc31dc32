using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;

public class SecureEncript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Joins the 20 SHA-1 bytes as unpadded decimals, so bytes 7 and 200 give "7200". Length varies
	/// from 20 to 60 characters, and this is not the usual hex form.
	/// </summary>
	public static string GetSHA1HashData(string data)
	{
		using SHA1 sha1 = SHA1.Create();

		// Convert the input string to a byte array and compute the hash.
		byte[] dataBytes = sha1.ComputeHash(Encoding.UTF8.GetBytes(data));

		// Create a new Stringbuilder to collect the bytes
		// and create a string.
		StringBuilder sBuilder = new StringBuilder();

		// Loop through each byte of the hashed data 
		// and append its decimal value.
		for (int i = 0; i < dataBytes.Length; i++)
		{
			sBuilder.Append(dataBytes[i].ToString());
		}

		// Return the resulting string.
		return sBuilder.ToString();
	}

	// Verify a hash against a string.
	public static bool ValidateSHA1HashData(string inputData, string storedHashData)
	{
		// Hash the input.
		string hashOfInput = GetSHA1HashData(inputData);

		// Compare the hashes.
		if (String.Compare(hashOfInput,storedHashData) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
