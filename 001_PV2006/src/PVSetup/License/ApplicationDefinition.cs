using System;

namespace PV2004
{
	/// <summary>
	/// definice aplikace - obsah licencniho klice (viz WApplication)
	/// </summary>
	public struct ApplicationDefinition
	{
		public byte application;
		public byte options;
		public byte version;
		public byte database;
		public ushort users;
		public ushort expire;
		public ushort module;
		public ushort custom;
	}
}
