// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the launch assignment (the button starts a program or opens a website).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button starts a program or opens a website.
    /// </summary>
    [Serializable]
    public class LaunchProgramsModel : ObservableObjectModel, IBaseModel
    {
        private bool selectedProgram;
        private bool selectedWebsite;
        private string programPath;
        private string siteAddress;
        private string fileName;

        /// <summary>
        /// Whether a program is started.
        /// </summary>
        public bool SelectedProgram
        {
            get { return selectedProgram; }
            set { SetProperty(ref selectedProgram, value); }
        }

        /// <summary>
        /// Whether a website is opened.
        /// </summary>
        public bool SelectedWebsite
        {
            get { return selectedWebsite; }
            set { SetProperty(ref selectedWebsite, value); }
        }

        /// <summary>
        /// Path of the program.
        /// </summary>
        public string ProgramPath
        {
            get { return programPath; }
            set { SetProperty(ref programPath, value); }
        }

        /// <summary>
        /// Address of the website.
        /// </summary>
        public string SiteAddress
        {
            get { return siteAddress; }
            set { SetProperty(ref siteAddress, value); }
        }

        /// <summary>
        /// The full path of the program picked or typed in the editor (the path the mapping stores).
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { SetProperty(ref fileName, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is LaunchProgramsModel model
                && model.SelectedProgram == SelectedProgram
                && model.SelectedWebsite == SelectedWebsite
                && model.ProgramPath == ProgramPath
                && model.SiteAddress == SiteAddress;
        }

        /// <summary>
        /// Paths and addresses are not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
