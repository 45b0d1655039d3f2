namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Parameter positions in the main (MAIN) message used by the wizard.
    /// </summary>
    public enum COM01Params
    {
        COM01_USERNAME_INDEX = 5
    }
}
