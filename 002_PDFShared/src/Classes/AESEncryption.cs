using System;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace PDFShared.Classes {

	/// <summary>
	/// AES encryption
	/// </summary>
	public class AESEncryption {

		/// <summary>
		/// Initializes a new instance of the <see cref="AESEncryption"/> class.
		/// </summary>
		public AESEncryption() {}

		/// <summary>
		/// Encrypt the specified data
		/// </summary>
		/// <param name="plainText">The data to encrypt</param>
		/// <param name="passPhrase">The passphrase to use for encryption</param>
		/// <returns>Returns the encrypted data</returns>
		public static string Encrypt(string plainText, string passPhrase) {
			// Salt and IV is randomly generated each time, but is prepended to encrypted cipher text
			// so that the same Salt and IV values can be used when decrypting.
			var saltStringBytes = Generate256BitsOfRandomEntropy();
			// The IV is 32 bytes, not 16, because the engine below is Rijndael with a 256-bit
			// block; Decrypt reads it back at that size.
			var ivStringBytes = Generate256BitsOfRandomEntropy();
			var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
			using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, 1000, HashAlgorithmName.SHA1)) {
				var keyBytes = password.GetBytes(256 / 8);
				// This is Rijndael-256, not standard AES, so only a decryptor using the same
				// 256-bit block size can read the output.
				var cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new Pkcs7Padding());
				// The key is 32 bytes from the derivation above; both the key and IV sizes must
				// match what Decrypt reads.
				var parameters = new ParametersWithIV(new KeyParameter(keyBytes), ivStringBytes, 0, 32);
				cipher.Init(true, parameters);
				var cipherTextBytes = new byte[cipher.GetOutputSize(plainTextBytes.Length)];
				var length = cipher.ProcessBytes(plainTextBytes, 0, plainTextBytes.Length, cipherTextBytes, 0);
				// DoFinal adds the PKCS7 padding, so a 5-byte input yields one 32-byte block.
				length += cipher.DoFinal(cipherTextBytes, length);
				var cipherTextResult = new byte[length];
				Array.Copy(cipherTextBytes, cipherTextResult, length);
				// Output layout is salt(32) + IV(32) + ciphertext, so Decrypt can split it at
				// fixed offsets 32 and 64.
				return Convert.ToBase64String(saltStringBytes.Concat(ivStringBytes).ToArray().Concat(cipherTextResult).ToArray());
			}
		}

		/// <summary>
		/// Decrypt the given string
		/// </summary>
		/// <param name="cipherText">The data to decrypt</param>
		/// <param name="passPhrase">The passphrase</param>
		/// <returns>Returns the decrypted data</returns>
		public static string Decrypt(string cipherText, string passPhrase) {
			var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
			// Any input shorter than 64 bytes leaves an empty or short ciphertext, and DoFinal
			// then throws.
			var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(32).ToArray();
			var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(32).Take(32).ToArray();
			var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip(64)
				.Take(cipherTextBytesWithSaltAndIv.Length - 64).ToArray();
			// The iteration count, hash and key size must match Encrypt exactly, or a different
			// key is derived.
			using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, 1000, HashAlgorithmName.SHA1)) {
				var keyBytes = password.GetBytes(256 / 8);
				var cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new Pkcs7Padding());
				var parameters = new ParametersWithIV(new KeyParameter(keyBytes), ivStringBytes, 0, 32);
				cipher.Init(false, parameters);
				var plainTextBytes = new byte[cipher.GetOutputSize(cipherTextBytes.Length)];
				var length = cipher.ProcessBytes(cipherTextBytes, 0, cipherTextBytes.Length, plainTextBytes, 0);
				length += cipher.DoFinal(plainTextBytes, length);
				// A wrong passphrase usually shows up as a padding exception from DoFinal, not as
				// garbled text.
				return System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, length);
			}
		}

		/// <summary>
		/// Generates the 256 bits of random entropy.
		/// </summary>
		/// <returns>Returns the random entropy as an array of bytes</returns>
		private static byte[] Generate256BitsOfRandomEntropy() {
			var randomBytes = new byte[32];
			using (var rngCsp = RandomNumberGenerator.Create()) rngCsp.GetBytes(randomBytes);
			return randomBytes;
		}
	}
}
