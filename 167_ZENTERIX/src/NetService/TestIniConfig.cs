/*
 * Points the inherited INI path at ZenterixTestConfig.ini in the current working directory and
 * records, once at construction, whether it existed.
 */
using System;
using System.IO;

namespace Zenterix.NetService
{
	internal class TestIniConfig:IniConfig
	{
		private bool bPathExist { get; set; }

		public bool IsExistConfigFile()
		{
			return bPathExist;
		}

		public TestIniConfig()
		{
			try
			{
				IniFilePath = Path.Combine(Environment.CurrentDirectory, "ZenterixTestConfig.ini");
				bPathExist = File.Exists(IniFilePath);
			}
			catch
			{
			}
		}
	}	
}
