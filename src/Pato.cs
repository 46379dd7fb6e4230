using System.Security.Cryptography;

namespace jalrofen.iron {
	static class Pato {
		/// <summary>
		/// Sizes are in bits: a 256-bit key is 32 bytes and a block is 16.
		/// </summary>
		private const int KEY_SIZE = 256; // in bits
		private const int BLOCK_SIZE = 128; // in bits
		
		private const int FEEDBACK_SIZE = 128; // in bits
	}
}
