/*
 * Implements ITemplateStorage on top of DboTemplate, creating a new instance for each call.
 * Failures are wrapped in a DataStorageException: a SqlCeException becomes StorageGeneralError,
 * anything else becomes GeneralError, and the original is kept as the inner exception. Both
 * methods log at debug level before touching the database.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    internal sealed class DboTemplateStorage : ITemplateStorage
    {
        #region Constructor


        public DboTemplateStorage()
        {

        }

        #endregion Constructor


        /// <summary>
        /// Write new SMS template into the templates table
        /// </summary>
        /// <param name="template">Template text</param>
        /// <param name="templateType">Template type</param>
        public void SaveTemplate(string template, int templateType)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                // Only the template text is logged; the type is not.
                DbLayer.Logger.DebugFormat("DboSmsStorage.SaveTemplate(). Text = {0}",template);
            }
            try
            {
                DboTemplate smsMessageTable = new DboTemplate();

                // The identity returned by Insert is dropped. Callers cannot learn the new row's
                // id, and an insert that affected no rows goes unreported.
                smsMessageTable.Insert(template,templateType);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Save SMS Template table", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Save SMS  Template table", ex);
                }
            }
        }

        /// <summary>
        /// Read all SMS templates
        /// </summary>
        /// <returns>Table with SMS templates</returns>
        public DataTable ReadAllTemplates()
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.Debug("DboSmsStorage.ReadAllTemplates()");
            }
            try
            {
                DboTemplate smsMessageTable = new DboTemplate();
                // Returns all stored templates, unfiltered and in no fixed order.
                return smsMessageTable.ReadAll();
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Read all SMS Templates", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Read all SMS Templates", ex);
                }
            }
        }
    }
}
