/*
 * Implements RC4: InitStream runs the key schedule and then precomputes a fixed-length keystream.
 * Crypt and DeCrypt XOR caller bytes with that keystream starting at a given offset, so the two
 * methods compute the same operation. Each call reads from the offset it is given rather than a
 * running position, so repeating an offset repeats the bytes. InitStream has to be called first.
 * Until then len_stream is 0 and both methods return false for any non-negative length.
 */
namespace XF_CoreShared
{
    public class RC4Encryptor
    {
        private byte[] state;
        private byte[] stream;
        private int len_stream;

        public RC4Encryptor()
        {
            state = null;
            stream = null;
            len_stream = 0;
        }

        /// <summary>
        /// Only the first len bytes of key are used, taken cyclically, so len must be positive and
        /// no larger than key.Length.
        /// </summary>
        public void InitStream(byte[] key, int len, int _len_stream = 1024)
        {
            state = new byte[256];
            len_stream = _len_stream;
            stream = new byte[len_stream];

            ksa(state, key, len);
            // prga keeps modifying state. After this call only stream is read.
            prga(state, stream, len_stream);
        }


        public bool Crypt(byte[] plaintext, int len, byte[] crypttext, int offset) // crypt the next 'len' bytes of the stream
        {
            // offset + len must be strictly below len_stream. With the default 1024, offset 1016
            // and len 8 give 1024, which is rejected. Output arrays need at least len bytes.
            if ((offset + len) >= len_stream)
            {
                return false;
            }

            for (int iByte = 0; iByte < len; iByte++)
            {
                crypttext[iByte] = (byte)(stream[offset + iByte] ^ plaintext[iByte]);
            }

            return true;
        }

        public bool DeCrypt(byte[] crypttext, int len, byte[] plaintext, int offset) // DeCrypt the next 'len' bytes of the stream
        {
            if ((offset + len) >= len_stream)
            {
                return false;
            }

            for (int iByte = 0; iByte < len; iByte++)
            {
                plaintext[iByte] = (byte)(stream[offset + iByte] ^ crypttext[iByte]);
            }

            return true;
        }

        private void ksa(byte[] state, byte[] key, int len)
        {
            int j = 0;
            int cptI = 0;
            for (cptI = 0; cptI < 256; cptI++)
            {
                state[cptI] = (byte)cptI;
            }

            for (cptI = 0; cptI < 256; cptI++)
            {
                // cptI % len wraps the key index. With an 8-byte key, cptI 9 uses key[1].
                j = (j + state[cptI] + key[cptI % len]) % 256;
                int tmp = state[cptI];
                state[cptI] = state[j];
                state[j] = (byte)tmp;
            }
        }

        private void prga(byte[] state, byte[] vout, int len)
        {
            int i = 0;
            int j = 0;

            for (int iByte = 0; iByte < len; iByte++)
            {
                i = (i + 1) % 256;
                j = (j + state[i]) % 256;

                int tmp = state[i];
                state[i] = state[j];
                state[j] = (byte)tmp;

                // The output index is the sum of the two swapped bytes modulo 256.
                vout[iByte] = state[(state[i] + state[j]) % 256];
            }
        }

    }
}
