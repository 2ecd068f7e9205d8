/*
 * Wraps the remote push/pull service operations for a finger scanner reader: pushing templates,
 * pulling template lists and bio data, reporting reader status, versions and sync dates, and
 * archiving templates. Each public method follows the same shape. It obtains a client from
 * PushPullMain.PushPullWebservice.GetClient() and makes one service call. It then marks success in
 * a flag, and in a finally block either Aborts the client and rethrows, or Closes it. The class
 * keeps no fields of its own, so anything shared between calls lives behind GetClient. The only
 * path that skips the service is the local-time branch of GetUtcDateTimeStamp.
 */
namespace dradavo.Desktop.FingerScanner.BLL.PushPull
{
    #region namespace imports

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Extension.Methods;
    using PPService;

    #endregion

    /// <summary>
    /// Push Pull database Commands
    /// </summary>
    public class PPCommands
    {
        /// <summary>
        /// Push new template to DB
        /// </summary>
        public PushTemplateStatusRecord PushNewTemplateToDB(uint templateId,
            int FingerIndex, BioType biotype, int scannerId, string fileLocation)
        {
            // ConvertFromTem runs before the try block, so a failure while reading or converting
            // the file propagates with its own type, and no service client is obtained, aborted or
            // closed.
            byte[] bdata = fileLocation.ConvertFromTem();
            // Only the id, finger index and bio type go into the Template object; the converted
            // bytes travel as a separate argument to PushTemplateToDatabase together with the
            // scanner id.
            PPService.Template template = new PPService.Template()
            {
                TemplateId = templateId,
                FingerIndex = FingerIndex,
                BioDataType = biotype
            };

            // exception and functionSucceed let the finally block tell a completed call from a
            // failed one; every method below repeats this same pair of locals and the same finally
            // logic.
            Exception exception = null;
            bool functionSucceed = false;
            PushTemplateStatusRecord status = null;
            // The service call, Abort and Close each fetch the client again through GetClient, so
            // they act on one proxy only if GetClient hands back the same instance each time.
            try
            {
                status = PushPullMain.PushPullWebservice.GetClient().PushTemplateToDatabase(template,
                    bdata, scannerId);
                // Set only after the service call returns, so any throw from the call leaves it
                // false and routes the finally block to Abort instead of a plain Close.
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                // On failure the client is aborted rather than closed. A new Exception carrying
                // the original's ToString text (type, message and stack trace) is thrown from
                // inside the finally. That throw skips the Close line below, and callers see only
                // System.Exception with no InnerException, so they can tell failures apart only by
                // the message text.
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    // The catch block assigns exception on every thrown call, so this guard is
                    // true whenever functionSucceed is still false after a failed call.
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                // Reached only when the call succeeded, since the failure path leaves the finally
                // block by throwing.
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            // status is exactly the record the service returned; a null from the service passes
            // through unchanged.
            return status;
        }

        /// <summary>
        /// Update Last SyncDate on server
        /// </summary>
        public bool UpdateLastSyncDate(int scannerId, PPService.Template lastTemplate)
        {
            // Same abort-or-close and rethrow pattern as PushNewTemplateToDB; lastTemplate is sent
            // to the service unchanged, and the bool returned is the service's answer rather than
            // any local check.
            Exception exception = null;
            bool functionSucceed = false;
            // result starts false but is returned only after a successful call, because a failed
            // call throws from the finally block before the return is reached.
            bool result = false;
            try
            {
                result = PushPullMain.PushPullWebservice.GetClient().
                UpdateReaderLastSyncDate(scannerId, lastTemplate);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;

        }

        /// <summary>
        /// Update Reader Total Templates on server
        /// </summary>
        public bool UpdateReaderTotalTemplatesOnServer(int scannerId, int templateTotal)
        {
            Exception exception = null;
            bool functionSucceed = false;
            bool result = false;
            try
            {
                // templateTotal is sent as given; no range check happens here, so zero or negative
                // counts reach the service unchanged.
                result = PushPullMain.PushPullWebservice.GetClient().UpdateReaderTemplateTotal(scannerId, templateTotal);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Update Driver Suite Version on server
        /// </summary>
        public bool UpdateDsVersionOnServer(int scannerId, string version)
        {
            Exception exception = null;
            bool functionSucceed = false;
            bool result = false;
            try
            {
                // version is forwarded without validation; a null or empty string goes to
                // SetDsVersion as is.
                result = PushPullMain.PushPullWebservice.GetClient().SetDsVersion(scannerId, version);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get all templates from server
        /// </summary>
        public List<PPService.Template> GetAllTemplatesFromServer(int scannerId,
            PPService.PushPullSyncSettings setting, ref bool isClearExisting, BioType bioType)
        {
            Exception exception = null;
            bool functionSucceed = false;
            List<PPService.Template> result = null;
            try
            {
                // isClearExisting is passed by ref straight through to the proxy method, so
                // whatever value the service call writes back reaches the caller's variable once
                // the call returns.
                result = PushPullMain.PushPullWebservice.GetClient().
                    GetAllTemplatesWithBiotype(scannerId, setting, ref isClearExisting, bioType);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get Biodata Contact Ids
        /// </summary>
        public List<int> GetContactBioDataIDs(int scannerId,
            PPService.PushPullSyncSettings setting, ref bool isClearExisting, BioType bioType)
        {
            Exception exception = null;
            bool functionSucceed = false;
            List<int> result = null;
            try
            {
                // Takes the same scanner, settings, ref flag and bio type inputs as
                // GetAllTemplatesFromServer but returns only ids; its List<int> matches the
                // parameter type of GetTemplateBioDatas.
                result = PushPullMain.PushPullWebservice.
                    GetClient().
                    GetTemplateIDs(scannerId, setting, ref isClearExisting, bioType);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get Template Bio Data
        /// </summary>
        public List<PPService.Template> GetTemplateBioDatas(List<int> Ids)
        {
            Exception exception = null;
            bool functionSucceed = false;
            List<PPService.Template> result = null;
            try
            {
                // Ids is handed to the service as is; an empty or null list is not screened here,
                // so the outcome for those cases depends on the service.
                result = PushPullMain.PushPullWebservice.GetClient().
                    GetTemplatesBioData(Ids);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get Readers List
        /// </summary>
        public List<string> GetReaderList(int order)
        {
            Exception exception = null;
            bool functionSucceed = false;
            List<string> result = null;
            try
            {
                // order is forwarded untouched; how it shapes or filters the returned list is
                // decided by the service, not by this method.
                result = PushPullMain.PushPullWebservice.
                    GetClient().
                    GetReaderList(order);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get Single Templates From Server
        /// </summary>
        public byte[] GetSingleTemplateFromServer(uint templateId, int fingerIndex, BioType bioType, int readerId)
        {
            Exception exception = null;
            bool functionSucceed = false;
            byte[] result = null;
            try
            {
                // The uint id is turned into its decimal string before the call because
                // GetTemplateByReaderId takes a string id; for example 42u becomes "42".
                result = PushPullMain.PushPullWebservice.
                    GetClient().
                    GetTemplateByReaderId(templateId.ToString(), fingerIndex, bioType, readerId);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Get templates to remove from the reader
        /// </summary>
        public List<PPService.Template> GetDisableContactListFromServer(int readerId, BioType bioType)
        {
            Exception exception = null;
            bool functionSucceed = false;
            List<PPService.Template> lstDisableDecisions = null;
            try
            {
                // The returned list holds the templates the service reports for removal from this
                // reader and bio type; nothing is removed locally by this method.
                lstDisableDecisions = PushPullMain.PushPullWebservice.GetClient()
                    .GetTemplatesToRemoveFromReaderWithBiotype(readerId, bioType);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return lstDisableDecisions;
        }

        /// <summary>
        /// Get Reader Unit from server
        /// </summary>
        public PPService.ReaderUnit GetReaderUnitFromServer(int scannerId)
        {
            Exception exception = null;
            bool functionSucceed = false;
            PPService.ReaderUnit result = null;
            try
            {
                // A null ReaderUnit from the service is returned unchanged, so callers must handle
                // a missing unit themselves.
                result = PushPullMain.PushPullWebservice.
                    GetClient().
                    GetReaderUnit(scannerId);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// get last config date
        /// </summary>
        public DateTime? GetReaderLastconfigdate(int scannerId)
        {
            Exception exception = null;
            bool functionSucceed = false;
            DateTime? result = null;
            try
            {
                // DateTime? allows the service to return null; result starts as null and becomes
                // whatever the service returns.
                result = PushPullMain.PushPullWebservice.GetClient().GetLastconfigDateReader(scannerId);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// updates on server last config date of reader
        /// </summary>
        public void UpdateLastConfigdate(int scannerId)
        {
            Exception exception = null;
            bool functionSucceed = false;
            try
            {
                // No value comes back from this call; success is signalled only by the absence of
                // an exception.
                PushPullMain.PushPullWebservice.GetClient().
                    UpdateLastConfigdateReader(scannerId);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
        }

        /// <summary>
        /// Update reader heartbeat and sync status on server
        /// </summary>
        public void UpdateReaderHeartBeat(bool isLogSyncDate, bool isLogSyncSuccessDate,
            string logSyncStatus, int scannerId)
        {
            Exception exception = null;
            bool functionSucceed = false;
            try
            {
                // The arguments reach UpdateReader in this order: isLogSyncDate,
                // isLogSyncSuccessDate, logSyncStatus, then scannerId, which differs from the
                // usual scanner-id-first order of the other methods here.
                PushPullMain.PushPullWebservice.GetClient().UpdateReader(isLogSyncDate,
                    isLogSyncSuccessDate, logSyncStatus, scannerId);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
        }


        /// <summary>
        /// Cross-checks the reader and donseed id on the server
        /// </summary>
        public string ValidateDonseedid(int reader, string donseedid)
        {
            Exception exception = null;
            bool functionSucceed = false;
            string donseedIdValidation = string.Empty;
            try
            {
                // The service's string answer is returned as is; this method does not interpret
                // it, and a failed call throws rather than returning the initial empty value.
                donseedIdValidation = PushPullMain.PushPullWebservice.GetClient().
                CrossCheck_Reader_Org_Donseedid(reader, donseedid);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return donseedIdValidation;
        }

        /// <summary>
        /// Gets Employee record from server by template id
        /// </summary>
        public PPService.EmployeeRecord GetEmpRecordFromServer(string templateid)
        {
            Exception exception = null;
            bool functionSucceed = false;
            PPService.EmployeeRecord result = null;
            try
            {
                // templateid is a string here, unlike the uint ids taken by PushNewTemplateToDB
                // and GetSingleTemplateFromServer, so callers holding a uint must convert it
                // first.
                result = PushPullMain.PushPullWebservice.GetClient().
                 GetEmployeeRecord(templateid);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return result;
        }

        /// <summary>
        /// Server UTC datetimestamp
        /// </summary>
        public DateTime GetUtcDateTimeStamp(bool isSyncDatetimeLocal)
        {
            Exception exception = null;
            bool functionSucceed = false;
            DateTime dTimestamp = DateTime.MinValue;
            // When isSyncDatetimeLocal is true the method returns the machine's local clock
            // (DateTime.Now, Kind Local) before the try block, so on that path no client is
            // obtained, aborted or closed.
            if (isSyncDatetimeLocal)
            {
                dTimestamp = DateTime.Now;
                return dTimestamp;
            }
            try
            {
                // Otherwise the timestamp comes from the service's GetUtcDateTime; the
                // DateTime.MinValue set above is never returned, since a failed call throws from
                // the finally block.
                dTimestamp = PushPullMain.PushPullWebservice.GetClient().GetUtcDateTime();
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return dTimestamp;
        }

        /// <summary>
        /// Set List of Templates to be Archived
        /// </summary>
        public int SetReaderTemplatesArchiveUpdate(List<PPService.Template> listDiff, int readerId, BioType bioType)
        {
            Exception exception = null;
            bool functionSucceed = false;
            int rowsAffected = 0;
            try
            {
                // listDiff is sent whole, together with the reader id and bio type; the int
                // returned is the service's own count, and a failed call throws instead of
                // returning the initial 0.
                rowsAffected = PushPullMain.PushPullWebservice.GetClient().
                    ArchiveTemplateListFromReaderWithBiotype(listDiff, readerId, bioType);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (!functionSucceed)
                {
                    PushPullMain.PushPullWebservice.GetClient().Abort();
                    if (exception != null)
                    {
                        throw new Exception(exception.ToString());
                    }
                }
                PushPullMain.PushPullWebservice.GetClient().Close();
            }
            return rowsAffected;
        }
    }
}
