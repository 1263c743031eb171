/*
 * Adds two string settings to the base application settings: the last project and the interface
 * language. The constructor starts both as empty strings rather than null.
 */
using System;
using LanmeVo.RalriZaUtils;

namespace AllaLia
{
    public class DCWApplicationSettings : RalriZaApplicationSettings
    {
        public DCWApplicationSettings()
        {
            FLastProject = "";
            FLanguage = "";
        }

        private String FLastProject;
        public String LastProject
        {
            get
            {
                return FLastProject;
            }
            set
            {
                FLastProject = value;
            }
        }

        private String FLanguage;
        public String Language
        {
            get
            {
                return FLanguage;
            }
            set
            {
                FLanguage = value;
            }
        }
    }
}
