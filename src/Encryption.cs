using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// The output layout is a 16-byte random IV followed by the AES ciphertext; every decrypt
    /// method here reads the first 16 bytes back as the IV.
    /// </summary>
    public static class Encryption
    {
        private static void EncryptOld(string plainText, Stream encryptedOutput, byte[] key)
        {
            if (plainText == null || plainText == String.Empty)
                return;

            // The non-short-circuit | evaluates key.Length even when key is null, so a null key
            // throws instead of returning.
            if (key == null | key.Length == 0)
                return;

            if (encryptedOutput == null)
                return;

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = key;

                // Generate a random IV.
                aesAlg.GenerateIV();

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                    {
                        // The IV is written in clear ahead of the ciphertext, so the reader can
                        // recover it from the first 16 bytes.
                        msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                //Write all data to the stream.
                                swEncrypt.Write(plainText);
                            }
                            // The array is taken inside the CryptoStream block, after the writer
                            // has been disposed, and the writer's disposal also closes the
                            // CryptoStream and flushes its final padded block first.
                            Byte[] joinedArray = msEncrypt.ToArray();
                            encryptedOutput.Write(joinedArray, 0, joinedArray.Length);
                        }
                    }
                }
            }
        }

        private static string DecryptOld(Stream encryptedInput, byte[] key)
        {
            // Check arguments.
            if (encryptedInput == null || encryptedInput.Length == 0)
                return null;

            if (key == null || key.Length == 0)
                return null;

            // Declare the IV
            byte[] aesIV = new byte[16];
            // A stream shorter than 16 bytes leaves part of the IV as zeros, and decryption then
            // fails.
            encryptedInput.Read(aesIV, 0, aesIV.Length);

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = key;
                aesAlg.IV = aesIV;

                // Create a decrytor to perform the stream transform.
                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                {
                    // Create the streams used for decryption.
                    using (CryptoStream csDecrypt = new CryptoStream(encryptedInput, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }

        public static byte[] AESDecryptOld(byte[] key, Stream encryptedInput)
        {
            // Check arguments.
            if (encryptedInput == null || encryptedInput.Length < 16)
                return null;

            if (key == null || key.Length == 0)
                return null;

            // Declare the buffer used to hold
            // the decrypted data.
            byte[] decryptedBuffer = new byte[encryptedInput.Length - 16];


            // Declare the IV
            byte[] aesIV = new byte[16];
            encryptedInput.Read(aesIV, 0, aesIV.Length);

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = key;
                aesAlg.IV = aesIV;

                // Create a decrytor to perform the stream transform.
                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                {
                    // Create the streams used for decryption.
                    using (CryptoStream csDecrypt = new CryptoStream(encryptedInput, decryptor, CryptoStreamMode.Read))
                    {
                        // A single Read call may return fewer bytes than requested, so reading
                        // repeats until the stream ends.
                        int total = 0, n;
                        while ((n = csDecrypt.Read(decryptedBuffer, total, decryptedBuffer.Length - total)) > 0)
                            total += n;
                        return decryptedBuffer.Take(total).ToArray();
                    }
                }
            }
        }



        public static byte[] AESDecryptOld(byte[] key, Stream encryptedInput, bool gibberish)
        {
            // Check arguments.
            if (encryptedInput == null || encryptedInput.Length < 16)
                return null;

            if (key == null || key.Length == 0)
                return null;

            // Declare the buffer used to hold
            // the decrypted data.
            byte[] decryptedBuffer = new byte[encryptedInput.Length-16];


            // Declare the IV
            byte[] aesIV = new byte[16];
            encryptedInput.Read(aesIV, 0, aesIV.Length);

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = key;
                aesAlg.IV = aesIV;

                // Create a decrytor to perform the stream transform.
                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                {
                    // Create the streams used for decryption.
                    using (CryptoStream csDecrypt = new CryptoStream(encryptedInput, decryptor, CryptoStreamMode.Read))
                    {
                        int total = 0, n;
                        while ((n = csDecrypt.Read(decryptedBuffer, total, decryptedBuffer.Length - total)) > 0)
                            total += n;
                        return decryptedBuffer.Take(total).ToArray();
                    }
                }
            }
        }

        public static void EncryptOld(byte[] plainText, Stream encryptedOutput, byte[] key)
        {
            if (plainText == null || plainText.Length == 0)
                return;

            if (key == null | key.Length == 0)
                return;

            if (encryptedOutput == null)
                return;

            // Create an AesManaged object
            // with the specified key and IV.
            using (AesManaged aesAlg = new AesManaged())
            {
                aesAlg.Key = key;

                // Generate a random IV.
                aesAlg.GenerateIV();

                // Create the streams used for encryption.

                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                {
                    // The IV goes straight into the output; disposing the CryptoStream then writes
                    // the final block and also closes encryptedOutput.
                    encryptedOutput.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (CryptoStream csEncrypt = new CryptoStream(encryptedOutput, encryptor, CryptoStreamMode.Write))
                    {
                        //Write all data to the stream.
                        csEncrypt.Write(plainText, 0, plainText.Length);
                    }
                }
            }
        }

       public static class AES
       {
           public static void Encrypt(Stream unencryptedInput, Stream encryptedOutput, byte[] key)
           {
               // Check arguments.
               if (unencryptedInput == null)
                   return;
               if (encryptedOutput == null)
                   return;
               // The non-short-circuit | evaluates key.Length even when key is null, so a null key
               // throws here.
               if (key == null | key.Length == 0)
                   return;

               // Create an AesManaged object
               // with the specified key and IV.
               using (AesManaged aesAlg = new AesManaged())
               {
                   aesAlg.Key = key;

                   // Generate a random IV.
                   aesAlg.GenerateIV();

                   // Create the streams used for encryption.
                   using (MemoryStream msEncrypt = new MemoryStream())
                   {
                       // Passing true to GC.GetTotalMemory forces a collection, so each of these
                       // log lines costs a full GC.
                       System.Console.WriteLine("Encryption.AES: encrypt stream-strema: GC Before:" + GC.GetTotalMemory(true));
                       using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                       {
                           // The whole ciphertext is buffered in memory before it is written, so
                           // memory use is about twice the input size.
                           msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                           using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                           {
                               //Write all data to the stream.
                               unencryptedInput.CopyTo(csEncrypt);
                               // FlushFinalBlock must run before ToArray, or the last padded block
                               // would be missing from the output.
                               csEncrypt.FlushFinalBlock();
                               byte[] joinedArray = msEncrypt.ToArray();
                               encryptedOutput.Write(joinedArray, 0, joinedArray.Length);
                               joinedArray = null;
                           }
                       }
                       System.Console.WriteLine("Encryption.AES: encrypt stream-strema: GC After:" + GC.GetTotalMemory(true));
                   }
               }
           }

           public static void Encrypt(string plainText, Stream encryptedOutput, byte[] key)
           {
               // copy the string to an memory stream, then copy that to the output file.
               using (MemoryStream tmpMem = new MemoryStream())
               {
                   using (StreamWriter writer = new StreamWriter(tmpMem))
                   {
                       writer.AutoFlush = true;
                       writer.Write(plainText);
                       // AutoFlush has already pushed the text into tmpMem, so rewinding here lets
                       // Encrypt read all of it; the text is written as UTF-8 without a BOM.
                       tmpMem.Position = 0;
                       Encrypt(tmpMem, encryptedOutput, key);
                   }
               }
           }

           public static void Encrypt(byte[] unencryptedBytes, Stream encryptedOutput, byte[] key)
           {
               using (MemoryStream tmpMem = new MemoryStream())
               {
                   tmpMem.Write(unencryptedBytes, 0, unencryptedBytes.Length);
                   tmpMem.Position = 0;
                   Encrypt(tmpMem, encryptedOutput, key);
                   tmpMem.Flush();
               }
           }


           public static string DecryptToString(Stream encryptedInput, byte[] key)
           {
               string unencryptedString = string.Empty;

               using (MemoryStream ms = new MemoryStream())
               using (StreamWriter sw = new StreamWriter(ms))
               {
                   Decrypt(encryptedInput, ms, key);
                   // Decrypt leaves ms positioned at its end, so a position above zero means some
                   // data was decrypted.
                   if (ms.Position > 0)
                   {
                       ms.Position = 0;
                       using (StreamReader sr = new StreamReader(ms))
                       {
                           unencryptedString = sr.ReadToEnd();
                       }

                   }
               }

               return unencryptedString;
           }

           public static byte[] DecryptToByteArray(Stream encryptedInput, byte[] key)
           {
               byte[] unencryptedBytes = null;

               using (MemoryStream ms = new MemoryStream())
               {
                   Decrypt(encryptedInput, ms, key);
                   // Returns null rather than an empty array when nothing was decrypted, including
                   // when the arguments are rejected.
                   if (ms.Length > 0)
                       unencryptedBytes = ms.ToArray();
               }

               return unencryptedBytes;
           }

           public static void Decrypt(Stream encryptedInput, Stream decryptedOutput, byte[] key)
           {
               // Check arguments.
               if (encryptedInput == null || encryptedInput.Length == 0)
                   return;
               if (decryptedOutput == null)
                   return;
               if (key == null || key.Length == 0)
                   return;

               // Declare the IV
               byte[] aesIV = new byte[16];
               // The first 16 bytes are the IV; decryption starts from the stream's current
               // position, so the caller must pass it at the start.
               encryptedInput.Read(aesIV, 0, aesIV.Length);
               
               // Create an AesManaged object
               // with the specified key and IV.
               using (AesManaged aesAlg = new AesManaged())
               {
                   aesAlg.Key = key;
                   aesAlg.IV = aesIV;

                   // Create a decrytor to perform the stream transform.
                   using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                   {
                       // Create the streams used for decryption.
                       using (CryptoStream csDecrypt = new CryptoStream(encryptedInput, decryptor, CryptoStreamMode.Read))
                       {
                           using (BinaryReader srDecrypt = new BinaryReader(csDecrypt))
                           {
                               // Read the decrypted bytes from the decrypting stream
                               // and write them to the output stream.
                               int read = 1;
                               // The copy goes through a 512 KB buffer in chunks, so the plaintext
                               // is never held whole in memory here.
                               byte[] buffer = new byte[524288]; // 512KB
                               while (read > 0)
                               {
                                   // A read error, such as bad padding from the wrong key, ends
                                   // the loop silently; output already written stays there and no
                                   // exception reaches the caller, so the plain-XML fallback in
                                   // Load only runs if deserialisation then fails.
                                   try
                                   {
                                       read = srDecrypt.Read(buffer, 0, buffer.Length);
                                   }
                                   catch (Exception)
                                   {
                                       break;
                                   }
                                   decryptedOutput.Write(buffer, 0, read);
                               }
                               buffer = null;
                           }
                       }
                   }
                   Console.WriteLine("Encryption: Decrypt: endpoint");
               }
           }

       }
    }
}
