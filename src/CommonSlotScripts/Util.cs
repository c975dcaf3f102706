/*
 * Static string helpers: an MD5 hex digest of UTF-8 text, random mixed-case letters, and English
 * ordinal suffixes.
 */
using UnityEngine;
using System;

public class Util {
	public static string Md5Sum(string strToEncrypt) {
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
	
		// hash bytes
    	System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
    	byte[] hashBytes = md5.ComputeHash(bytes);
	
		// Convert the hashed bytes to a string (base 16)
		string hashString = "";
	
		for (int i = 0; i < hashBytes.Length; i++) {
			// Each byte becomes two lowercase hex digits, so 0x0A gives "0a" and MD5's 16 bytes
			// give 32 characters.
			hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
	
		return hashString.PadLeft(32, '0');
	}
	
	public static string buildRandomString(int size) {
		string result;
		char letter;
		
		result = "";
		
		System.Random r = new System.Random ();
		
		for (int i = 0; i < size; i++) {
			// Flooring 26 * NextDouble() + 65 gives ASCII 65 to 90, an upper-case letter, and
			// adding 32 turns it lower case.
			int ascii = Convert.ToInt32 (System.Math.Floor (26 * r.NextDouble () + 65));
			
			if (r.NextDouble () > 0.5) {
				ascii += 32; // Make lower case.
			}
			
			letter = Convert.ToChar (ascii);
			result += letter;
		}
		
		return result;
	}
	
	public static string getOrdinal(int n) {
		string num = n.ToString();
		int place = n%10;
		int tens = n%100;
		// 11 to 19 take "th", so 12 gives "12th" but 22 gives "22nd".
		if(tens>10 && tens<20) {
			return num+"th";
		} else if(place==1) {
			return num+"st";
   		} else if(place==2) {
			  return num+"nd";
   		} else if(place==3) {
			return num+"rd";
		} else {
            num = num+"th";
	   		return num;
		}
	}
}
