/*
 * Holds INI entries as an ordered list of section/key/value records. ParseFile fills the list from
 * a file and GetValue looks entries up. SetValue replaces a matching entry and at once rewrites
 * the whole file at IniFilePath from the list, so that path must be set first.
 */
using System.Collections.Generic;

namespace Zenterix.NetService
{
	public class IniConfig
	{
		struct Ini
		{
            public string section;
            public string key;
            public string value;
        };

        private List<Ini> inis = new List<Ini>();

        public string IniFilePath { get; set; }
		
        private void ParseFile(string fileName)  
        {
			string[] lines = System.IO.File.ReadAllLines(@fileName);
            string strLine = "";
            string currentSection = ""; 
            int equalPos = -1;

            for (int i = 0; i < lines.Length; i++)
            {
                strLine = lines[i].Trim();

                if (strLine.Length > 0 && (strLine[0] == ';' || strLine[0] == '#'))
                {
                    continue;
                }

                // A length above 2 keeps "[]" from counting as a section; "[Net]" gives section
                // Net.
                if (strLine.Length > 2 && strLine[0] == '[' && strLine[strLine.Length - 1] == ']')
                {
                    currentSection = strLine.Substring(1, strLine.Length - 2);
                    continue;
                }

                // The line is split on its first '=', so "a = b=c" gives key a and value b=c.
                // Lines without '=' are skipped. Keys before any header get section "", and
                // repeated keys are all kept.
                equalPos = strLine.IndexOf("=");
                if (equalPos != -1)
                {
                    Ini s = new Ini();
                    s.section = currentSection;
                    s.key = strLine.Substring(0, equalPos).Trim();
                    s.value = strLine.Substring(equalPos + 1).Trim();
                    inis.Add(s);
                }
            }
        }
		
        private void WriteToFile(string fileName)
        {
			string buf = "";
			// Starting at "*" makes the first entry write its header, unless that entry's section
			// is itself "*".
			string currentSection = "*";
			int i, count;
            count = inis.Count;
					
            for (i = 0; i < count; i++)
            {
				Ini var = inis[i];
                if (var.section != currentSection)    
                {
					currentSection = var.section; 
                    buf += "\n[" + currentSection + "]\n";
                }
                // Entries come out as "key = value" in list order, and comment lines from the
                // parsed file are not kept.
                buf += var.key + " = " + var.value + "\n";
            }
				
            System.IO.File.WriteAllText(fileName, buf);
		}
			
		public string GetValue(string section, string key, string default_value)
		{
			string value = default_value;
				
			for (var i = 0; i < inis.Count; i++)
			{
				// The first matching entry wins, so later duplicates of the same key are never
				// returned.
				if (inis[i].section == section && inis[i].key == key)
				{
					value = inis[i].value;
							
					break;
				}
			}
				
			// Surrounding double quotes are stripped from the found value or the default, so
			// "\"abc\"" becomes abc. The length check leaves a single quote character unchanged.
			if(value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
				return value.Substring(1, value.Length-2);
                   
            return value;
        }
			
        public void SetValue(string section, string key, string value)
        {
			// Only an existing section/key pair is updated; an unknown pair changes nothing and
			// writes no file.
			for (var i = 0; i < inis.Count; i++)
			{
				if (inis[i].section == section && inis[i].key == key)
				{

					Ini s = new Ini();
                    s.section = section;
                    s.key = key;
                    s.value = value;    
						
                    inis[i] = s;
							
					WriteToFile(IniFilePath);
						
					break;
				}
			}
		}
	}
}
