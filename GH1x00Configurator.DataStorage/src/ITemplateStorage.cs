namespace GH1x00Configurator.DataStorage
{
	using System.Data;
	
    /// <summary>
	/// Provides way for obtaining data from data storage.
	/// </summary>
	public interface ITemplateStorage
	{
		/// <summary>
		/// Saves the template.
		/// </summary>
		/// <param name='template'>
		/// Template.
		/// </param>
        /// <param name='templateType'>
		/// Template type
		/// </param>
		void SaveTemplate(
			string template, int templateType);
		
		/// <summary>
		/// Reads all templates.
		/// </summary>
		/// <returns>
		/// Templates.
		/// </returns>
		DataTable ReadAllTemplates();
	}
}
