/*
 * Computes a CRC-32 checksum as a HashAlgorithm. A 256-entry table is built once per process,
 * HashCore folds each input byte into the running register through that table, and HashFinal
 * inverts the register and returns it as four bytes.
 */
using System;

namespace PV2004
{
	/// <summary>
	/// kontrolni soucet CRC-32 (polynom 0xEDB88320) pro licencni klic
	/// </summary>
	public class CRC32 : System.Security.Cryptography.HashAlgorithm
	{
		private static readonly uint[] tabulka = VytvorTabulku();
		private uint crc;

		public CRC32()
		{
			this.HashSizeValue = 32;
			Initialize();
		}

		private static uint[] VytvorTabulku()
		{
			uint[] t = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
					c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
				t[i] = c;
			}
			return t;
		}

		public override void Initialize()
		{
			// All-ones start value. The register has to be reset before each new input, or bytes
			// from the previous input carry into the result.
			crc = 0xFFFFFFFF;
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			for (int i = ibStart; i < ibStart + cbSize; i++)
				crc = tabulka[(crc ^ array[i]) & 0xFF] ^ (crc >> 8);
		}

		protected override byte[] HashFinal()
		{
			return BitConverter.GetBytes(~crc);
		}
	}
}
