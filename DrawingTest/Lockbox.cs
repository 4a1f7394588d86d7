using System;
using System.Linq;
using System.Text;

namespace DrawingTest
{
    /// <summary>
    /// Static helpers that turn a string into base64 ciphertext and back, plus a check of an input
    /// against stored ciphertexts. Encrypt and Decrypt only round-trip when every key parameter
    /// matches on both sides.
    /// </summary>
    class Lockbox
    {

        /// <summary>
        /// Output is deterministic: the key depends only on passPhrase, saltValue, hashAlgorithm
        /// and passwordIterations, and the IV is passed in, so equal inputs always give equal
        /// ciphertext. Floodgates relies on this. keySize must give a valid Rijndael key length of
        /// 128, 192 or 256 bits, which is 16, 24 or 32 key bytes.
        /// </summary>
        static public string Encrypt(string plainText,
           string passPhrase,
           string saltValue,
           string hashAlgorithm,
           int passwordIterations,
           string initVector,
           int keySize)
        {
            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // ASCII encoding replaces every non-ASCII character with '?', so salts or IVs that
            // differ only in such characters produce the same bytes and therefore the same key.
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters.
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and 
            // salt value. The password will be created using the specified hash 
            // algorithm. Password creation can be done in several iterations.
            System.Security.Cryptography.PasswordDeriveBytes password = new System.Security.Cryptography.PasswordDeriveBytes(
                passPhrase,
                saltValueBytes,
                hashAlgorithm,
                passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            System.Security.Cryptography.ICryptoTransform encryptor = symmetricKey.CreateEncryptor(
                keyBytes,
                initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream,
                encryptor,
                System.Security.Cryptography.CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // ToArray was taken above, after FlushFinalBlock; taking it before the final flush
            // would drop the last padded block. With the default PKCS7 padding the result is
            // always a whole number of 16-byte blocks: 5 plaintext bytes give 16, 16 give 32, and
            // an empty string still gives 16.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = System.Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// Inverse of Encrypt. Every parameter must equal the one used to encrypt, because a new
        /// PasswordDeriveBytes is built on each call and yields the same key bytes only for
        /// identical inputs. cipherText that is not valid base64 makes FromBase64String throw
        /// FormatException before any key work is done.
        /// </summary>
        static public string Decrypt(string cipherText,
           string passPhrase,
           string saltValue,
           string hashAlgorithm,
           int passwordIterations,
           string initVector,
           int keySize)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            // Must encode these strings the same way Encrypt does, or the derived key and IV bytes
            // will differ.
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = System.Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            System.Security.Cryptography.PasswordDeriveBytes password = new System.Security.Cryptography.PasswordDeriveBytes(
                passPhrase,
                saltValueBytes,
                hashAlgorithm,
                passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            System.Security.Cryptography.ICryptoTransform decryptor = symmetricKey.CreateDecryptor(
                keyBytes,
                initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for decryption).
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream,
                decryptor,
                System.Security.Cryptography.CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes,
                0,
                plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            // decryptedByteCount, not the buffer length, bounds the decoded string, because
            // padding removal leaves unused bytes at the end of plainTextBytes. For example, the
            // 32-byte ciphertext of a 20-byte input leaves 12 zero bytes.
            cryptoStream.Close();

            // Convert decrypted data into a string. 
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes,
                0,
                decryptedByteCount);

            // Return decrypted string.   
            return plainText;
        }

        /// <summary>
        /// Returns true when s encrypts to exactly one of the stored base64 strings. This works
        /// only because Encrypt is deterministic for fixed parameters; s itself is never decrypted
        /// or stored. A null s throws from Encoding.UTF8.GetBytes inside Encrypt.
        /// </summary>
        static public bool Floodgates( string s )
        {
            // Each entry is 44 base64 characters, i.e. 32 bytes of ciphertext. With PKCS7 padding,
            // only inputs of 16 to 31 UTF-8 bytes produce that length, so inputs of any other
            // length can never match. Every entry stops matching if any parameter below changes.
            string[] hashes = {
                      "lB+iCOjr3DCb3fWRPNV4zkp6NtByAdWh9c5Ab83muic=",
                      "yUFgDHMaQLKeAwBXmQEBDWYP0QrS4vR6cNHmgM7d/pU=",
                      "6nslB/hwV1FeRZPHP/cXgiEEbOB3MAEWjqkPiKH0snI=",
                      "GZBtUbYO6vthVoDAGNXyMFPyFFFAeSJfbc7FuEd0D58=",
                      "d7pbAQOVN2XLGbOwZWcwcVcgvW1aLflSOwh/rJv7r4s=",
                      "s24GxOzX1Yyghxkq8XSOHBHf+7f7Rkq6DH1q4OwCiAs=",
                      "QqySu+MpIxDUDR7+a80I0ZPwSVzHaInr4rQooABeVfU=",
                      "hSdreA4Gy+DhCc++FmY6W6cBLQamg9KCejhtNUet1iU=",
                      "qrVifZ69WoQ9j+OVolYz0Z606NZoCJuR56+CkVecGb0=",
                      "vyp31mAZysPCT7MJisIaJwtZ1sMn4oQEeMDlIfwpifY=",
                      "7lnqCe95u287F9/8/dXPbdpZlUMtxlkaHvuTJHnxluA=",
                      "IBlo51n6gfzO6AwSQASMpx2NSY9E3siHYx63/Q6vn2w=",
                      "J/vmssYtz+wF5vxsTyuSAXyUE1hM58z1Z/zrNBaqu14=",
                      "xN6KygZ2thKHmtvk/nrZLKNlLYwD1maa5vn8pEVXmwM=",
                      "i+8DahrdbRim7tquTwgWJiIgS3nlVGGMExlfB7Dq1ZA=",
                      "Zu1fHyFdYTydc2M4YOk86ZNfh4dvrg0L9URh8mxlM0w=",
                      "neqOegrqbVr9DBsLVMeJ/NtaYsNb2LGyVlQthoM4YhY=",
                      "cxssS8c1FjBNoVtb9RTPYZN+Lmxk845cw71gkhg+NKw=",
                      "F9EBeOKgVPKQlhY40TRDr7sh4SK1Lfod72VFOqdSlO0=",
                      "Z5bvTYE04A+Mg9MwaFUfAmv1VtX9XhNod+q9lXviPbk=",
                      "ivIf19kEyK134LIWqCqGcReFM70kitY9ZjQex7mFtDk=",
                      "cRJ1IuJO0/pxsAQhMXvl4z9Gs2vrauNbGnm6heGKm/I=",
                      "nU7bka4nimVqgEEq85FYW+zgr5ZdI1okXYgad8kxy9c=",
                      "0eeZxfB0hVwvVKxH3g3sBUsRNxz6N3tLq/qAXmpPYWI=",
                      "0XM7oCtDivm1uehm0z8c7fqdU/KzgqgNYtbIzDuJGXs=",
                      "L8ynP/fe5F0pvI8Gu3CU48INoWXicMlSrG0OsaLa+1I=",
                      "KKfrZPB1kMt7ZuMhFcYE77BjGsiXMcZen0VsVPByy0k=",
                      "O8VSjCb1vyMajyGrG3Z7hdvw8EAsqOY8IkuyGl5nkZE=",
                      "lNKz25Ro1JpZ75iOCNz4ISP9HWu9lZh4jx/LiHfjfvE=",
                      "zHyEfOv/xa6ikLceo8l+lGIlYCvBPk4NOeaGMnUeR34=",
                      "E0pPfeIAm0FYeM3LibMvwfutBFJq5uWwjBeHrg/Gfns=",
                      "eZfalT6LqT36j381WXCxlJF+l178ftK/m89rdCOXc70=",
                      "/QZMSoODgbkzKbiKfCc3DFqcnaWbyigXFGuYgcXiW2E=",
                      "bAbnGIQZ338LJmLFgdrlcFywUqFFlepfo/Pab3a+Jz8=",
                      "IYDN1kE4YnhLd/8cHtFbGR80O3MqUA/a2eC+n5mfo24=",
                      "QPNCgO+hLOL/732bBqJu8eZ2oVcc1hStOgaH5/y9MCw=",
                      "mMDwGTrxTRYznuRcxd2jSRG+SLm5RmgLhns5uN99pL4=",
                      "/CMTX24rKyZwb1Rmk3fxvmb4vcejinnPzGJQqo8HWL0=",
                      "i34uY0QEvkLF9xiASbUuXBhUVQnu3zdlYFvB+ygXF24=",
                      "/hRTBFmlZN/muu3vU9MO2UXx0Gpdkd+d7n21skk80N0=",
                      "VmtGt0L+rEolHWCe3uOkbW6FzKQ6s6Lu2SyyQOSBwvE=",
                      "Ip0V5x1jtXM+JhzPdw38yNie/8OU6aDe+yuacVQsT6Y=",
                      "HuHNyGVc8ZzJHNlVIZr93fH4UQJs70ODh22MHcCt36E=",
                      "J4rVrFQ9WwaPPM7ivC1PmVilpFtkJ+T1YQD5zixKO3I=",
                      "fuu2ACTUZf2mAZXbKuIfgVk7elKe43kdTmeTY47vD/4=",
                      "jnBHCAICF5HZRhFIVA1e+4FZUTrV8RwTgZSuOB7lg6E=",
                      "t4Ue+HiTkQkVx+r7jV86ZWYG/e6mPN27NlPj0wzW1pw=",
                      "g5aCXTo4/eOVLwnaoL0pZtSZCVLLpwgQmbzGXOLAMIo=",
                      "UyledZ7pETv8P5kbCIfT+aZOo2sr7pSv6da04gzDIBY=",
                      "jItb3PYbzAYQK4dyw+GlKd/RH5lKW0CQ+6UrIvXdFLM=",
                      "gxPYCAAsyo9ZJ4exxP37GQbPTqhRxieQh+Si8p1ZzQ4=",
                      "csIvPwczGxQcmhg33h71mfzkW+5+XStLllnIByLdmH0=",
                      "Ne00jZlw+fhjtvGjIHVrIUElu7r+5lBxnSSrJMj4zQo=",
                      "rKNY8l+tKz6JqPs/wo0iB0HLl8M4N7OmL64KWjPDJkI=",
                      "wNf4p1j5E4CzhP/gxNquk1T+ejWktRC/nNcfMvLDKSA=",
                      "4UaG4sDGhR6Is/gzfYq6CVppKUcRlC3lvhbwO0AQ3js=",
                      "FWWy+ohCFH2OtQhfO0nucEWjjT6ys6+yA6fPHeOJAwA=",
                      "P/E6ddu5KnQVlIs8hfC2AHPWkgCFKDCck7XSbXh7Svc=",
                      "ppOP3djO5NybvvYD2lY9yIAHYjrlBQ7iiN87e4E+fYc=",
                      "cqsc061KKRJjbyyIyBZNe+Tzxc7lDmOtxq0uwePeKrY=",
                      "zdldOy67YJRyNYQwlKJsOVwxOFmyW0DROLUNFwnsJ1Y=",
                      "4IKDauGrX3cQwEi3caQiSzI1/z/4WjvGVk8Swv/wFUQ=",
                      "9GPBimT/SH69kEzVxw9x8HNitXEOOR+f0HOWAq97cYE=",
                      "5xOFZTPlIgSzXzevdElgnQTBC3W7t2T+WVcVig/sVZ4=",
                      "GLHebUrrZe+U6hNYCV5ZN+u+2hmNSatPDYUE4WXLOzk=",
                      "wuBf32sxnNsoWyB7AL/kijM2yFHPKw8zLLKsOlFKOCw=",
                      "DRRzrUDijhcSADGH15CYov+4nIkNIL2tQz2bXrLjzr0=",
                      "cHUoCLHY1mr7PrxzcxnkGMC4g1iTrC3BxW//BxYIj1E=",
                      "QTOFIf/erV8I3PPozQ9RWiGgOZS16R8pKqtCqZvSf0w=",
                      "BqtQuETy4gMgPwsspR+HcGF+2Dl6Yugx88kyqzgdhW8=",
                      "3KImStVgrT2NadlDRUoEBitR4imkF4ZcGBm7u1IHXB8=",
                      "qJ5mDP36UotvDk4mVacrB7vFdg+gRu9R8IgO8vRjvJs=",
                      "skGlCusvD2hTPih7o1QNx78IFEsuVzGGwp7U6Ix5Mgc=",
                      "1VHoNs8uzdOjBT1ySLGICSLvZt0ewC1C+h8qrDcLJ9E=",
                      "SeNYqmxjRC+N5GqAK8odvoxObs793I2jFJJb/Y2H0Y0=",
                      "1K/luHV6LaFXNRZEugP2fMCkhWLHrjVGnhzl5xRL0Ts=",
                      "8fuYZ+P6D2bE3dVcffrgCDy2ZgZd6hhboxh4mR3SpsE=",
                      "w4HG0EXjmWZMC1rB7bbizSokkGJCLNja+JWDQfKIAT0=",
                      "xYaNiEjX59Rn1taai17GxkmEx78d+X/FSnaS3sEUVi8=",
                      "no/1Pcf3wiYoY1Ym4evFSWGs99rawg1WlfIp/Y2OdvQ=",
                      "RsYA3ZE/rP/neBnPwtdaAaLGb6xJB7MOJ4RWKarDctA=",
                      "TmWhhy+anj3GgSaJ3KgCIfUrkeYFHpCvdxjcU/IRNCY=",
                      "hwzVfFtTFwjdz7YJc94W/rn4e3umSr17XHACmCgt9T0=",
                      "Uob3wyskuN3VcIaMDxKNY3K8RLYYSy7rrripROLqhWA=",
                      "z5Jr3+hwZeO8+nEW3YgtRrr1mkhPDyIXUgMbteK3bPc=",
                      "MPpWX6Jhqy1o732ig5vYkSPHMe1OvgF9kgRyIKRrvug=",
                      "/VvfgC8AyBwPZMLAWBccWZWZnHMdVmOiXH+xsVJWBf8=",
                      "GH8klZpZxp0p6kvPGs8/ZnnZd7+QtQfCC48xZ2zW6Sg=",
                      "XBprDZ6EmSJt4nDrwAoPmuXpALp+uNbngdt5fgm/+08=",
                      "mFOL9TLbMn4OhHUs1EbnXcmhSoCb9pMPHvEzvcXnh2o=",
                      "gebuQWB1vzCTZf8loj+P5RPqLRO3qx4oK/wF1Mgou/Y=",
                      "sEuAnqmUifYKqycaUK/AnRWPMgYDY4Br4mr0CibUD+Q=",
                      "oMaTv6Nad9AGIL7J9NP5mjAea51vhjXfw1nI9hDcSQE=",
                      "i0LW3tDVjinR8yb61xUZrVS/AnOHaIUqsvTYPjGd6OE=",
                      "nkb/nDA9s+qu6GTeXR8xjoi4F2EkqEZYerYFpCjgP8k=",
                      "xxdIAR/TZRJvQDuS9KHH917rFbgjLqs7WDXVU67FhmE=",
                      "fWATxWApDEy2rYa8QLwtZH3XhzjmWASjJ0viLrfUb9s=",
                      "ok0y0dvlloHkV0wu35dqwkH181RzqdFsbFbeVntU34E=",
                      "IW3k3Vopff5PtE3yX3Td4kYk99yebze08jzwuZJhM00=",
                      "+C9UDfHt8wp5OOpM4f49d6RADrz7YiLtPZ/JAqGardY="
                              };

            // These values fix the key. Changing any of them, including switching hash to another
            // algorithm name, alters every ciphertext.
            string
                passphrase = "PASSPHRASE_PLACEHOLDER",
                salt = "SALT_PLACEHOLDER",
                hash = "SHA1";

            // Feeds key derivation and must stay equal to the count the stored entries were
            // produced with.
            int iterations = 2;

            // 16 ASCII characters give the 16-byte IV that the default 128-bit Rijndael block
            // requires. An IV of another length makes CreateEncryptor throw.
            string initialVector = "@1B2c3D4e5F6g7H8";

            // keySize / 8 turns 256 bits into 32 key bytes.
            int
                keySize = 256;

            // The comparison is on base64 text, so s must match byte for byte after UTF-8
            // encoding. Case, surrounding spaces and Unicode normalization all change the result.
            string t = Encrypt(s, passphrase, salt, hash, iterations, initialVector, keySize);

            foreach (string i in hashes)
            {
                // String == is an ordinal, case-sensitive comparison, which base64 needs. The
                // first hit returns, so duplicate entries make no difference.
                if (i == t)
                    return true;
            }

            // An empty list and no match both end here.
            return false;

        }        
    }
}
