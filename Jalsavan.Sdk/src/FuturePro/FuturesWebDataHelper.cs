/*
 * Fetches futures reference data over HTTP and falls back to the local SQLite backup when a
 * response fails validation. A response is valid when it parses as a JSON object whose "code" is
 * "0", and its payload sits in the "data" field. Valid responses are written back to the backup
 * under the data kind's column. The typed getters return the parsed payload, the string getter
 * returns the whole response, and the public methods log failures and return null or default
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Privotec.Util;

namespace Jalsavan.Sdk.FuturePro
{
	public static class FuturesWebDataHelper
	{
		/// <summary>
		/// Sequence: cache first unless isGetFromWebFirst, then the web if that reply is invalid,
		/// then the cache again if the web reply is invalid.
		/// </summary>
		public static async Task<List<ServerCompany>> GetFuturesCompaniesAsync(string url, bool isGetFromWebFirst, string remoteVersion)
		{
			try
			{
				string response = null;
				if (!isGetFromWebFirst)
				{
					response = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.COMPANIESDETAIL.ToString());
				}
				if (isGetFromWebFirst || !ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
				{
					response = await GetFuturesDataFromWebAsync(url).ConfigureAwait(continueOnCapturedContext: false);
				}
				if (!ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
				{
					APMLogger.AddErrorLog("FuturesWebRequestFailed", FuturesDataType.COMPANIESDETAIL.ToString(), "", FuturesDataType.COMPANIESDETAIL.GetDescription() ?? "");
					response = await FuturesDataBackupManager.Instance.QueryAsync(FuturesDataType.COMPANIESDETAIL.ToString());
					if (!ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
					{
						LogHelper.Trade.LogError("GetFuturesDataAsync:Get COMPANIESDETAIL cache failed");
						return null;
					}
					LogHelper.Trade.LogInfo("GetFuturesDataAsync:Get COMPANIESDETAIL cache success");
				}
				else
				{
					// Reached only with a valid reply, even one read from the cache, so the cached
					// text and remoteVersion are both rewritten in that case too.
					await FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.COMPANIESDETAIL.ToString(), response);
					await FuturesDataBackupManager.Instance.UpdateDataAsync(FuturesDataType.COMPANYVERSION.ToString(), remoteVersion);
				}
				JsonObject jObject = JsonHelper.GetJObjectByString(response);
				string jsonText = jObject["data"]?.ToString();
				// The company list's "data" field is AES-encrypted text and must be decrypted
				// before parsing, unlike the other data kinds.
				jsonText = CryptoUtil.Cryptography.DecryptByAES(jsonText, "AES_KEY_PLACEHOLDER");
				return JsonParser.Instanse.DeserializeToStr<List<ServerCompany>>(jsonText);
			}
			catch (Exception ex)
			{
				APMLogger.AddTradeExceptionAndLocal(ex, "FuturesWebDataHelper.GetFuturesDataAsync.COMPANIESDETAIL", ex.ToString() ?? "");
				return null;
			}
		}

		/// <summary>
		/// Follows the same cache, web, cache sequence as GetFuturesCompaniesAsync for any data
		/// kind, without decryption or a version write, and defaults to the web first.
		/// </summary>
		public static async Task<T> GetFuturesDataAsync<T>(string url, FuturesDataType dataType, bool isGetFromWebFirst = true)
		{
			try
			{
				string response = null;
				if (!isGetFromWebFirst)
				{
					response = await FuturesDataBackupManager.Instance.QueryAsync(dataType.ToString());
				}
				// ValidFuturesResponse does not use its second argument, so passing
				// COMPANIESDETAIL here gives the same check as passing dataType.
				if (isGetFromWebFirst || !ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
				{
					response = await GetFuturesDataFromWebAsync(url).ConfigureAwait(continueOnCapturedContext: false);
				}
				if (!ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
				{
					APMLogger.AddErrorLog("FuturesWebRequestFailed", dataType.ToString(), "", dataType.GetDescription() ?? "");
					response = await FuturesDataBackupManager.Instance.QueryAsync(dataType.ToString());
					if (!ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
					{
						LogHelper.Trade.LogError($"GetFuturesDataAsync:Get {dataType} cache failed");
						return default(T);
					}
					LogHelper.Trade.LogInfo($"GetFuturesDataAsync:Get {dataType} cache success");
				}
				else
				{
					// Refreshes the backup column; after a valid cache hit on the cache-first
					// path, this writes the same text back.
					await FuturesDataBackupManager.Instance.UpdateDataAsync(dataType.ToString(), response);
				}
				JsonObject jObject = JsonHelper.GetJObjectByString(response);
				string jsonText = jObject["data"]?.ToString();
				return JsonParser.Instanse.DeserializeToStr<T>(jsonText);
			}
			catch (Exception ex)
			{
				APMLogger.AddTradeExceptionAndLocal(ex, $"FuturesWebDataHelper.GetFuturesDataAsync.{dataType}", ex.ToString() ?? "");
				return default(T);
			}
		}

		/// <summary>
		/// Reads only the backup, never the web, and decrypts only COMPANIESDETAIL, matching how
		/// GetFuturesCompaniesAsync reads that kind.
		/// </summary>
		private static async Task<T> GetFuturesDataAsyncDebugMode<T>(FuturesDataType dataType)
		{
			string response = await FuturesDataBackupManager.Instance.QueryAsync(dataType.ToString());
			if (!ValidFuturesResponse(response, FuturesDataType.COMPANIESDETAIL))
			{
				return default(T);
			}
			JsonObject jObject = JsonHelper.GetJObjectByString(response);
			string jsonText = jObject["data"]?.ToString();
			if (dataType == FuturesDataType.COMPANIESDETAIL)
			{
				jsonText = CryptoUtil.Cryptography.DecryptByAES(jsonText, "AES_KEY_PLACEHOLDER");
			}
			return JsonParser.Instanse.DeserializeToStr<T>(jsonText);
		}

		/// <summary>
		/// Always asks the web first and returns the raw response, not its "data" field. An
		/// exception from validFunc on the web reply counts as invalid, but one on the cache reply
		/// reaches the outer catch and gives null.
		/// </summary>
		public static async Task<string> GetFuturesDataAsStringAsync(string url, FuturesDataType dataType, Func<string, FuturesDataType, bool> validFunc = null)
		{
			try
			{
				if (validFunc == null)
				{
					validFunc = ValidFuturesResponse;
				}
				string response = await GetFuturesDataFromWebAsync(url).ConfigureAwait(continueOnCapturedContext: false);
				bool validResult = false;
				try
				{
					validResult = validFunc(response, dataType);
				}
				catch (Exception validEx)
				{
					APMLogger.AddTradeExceptionAndLocal(validEx, "FuturesWebDataHelper.GetFuturesDataAsStringAsync.ValidFuturesResponse", validEx.ToString() ?? "");
				}
				if (!validResult)
				{
					APMLogger.AddErrorLog("FuturesWebRequestFailed", dataType.ToString(), "", dataType.GetDescription() ?? "");
					response = await FuturesDataBackupManager.Instance.QueryAsync(dataType.ToString());
					if (!validFunc(response, dataType))
					{
						LogHelper.Trade.LogError($"FuturesDataAsString:Get {dataType} cache failed");
						return null;
					}
					LogHelper.Trade.LogInfo($"FuturesDataAsString:Get {dataType} cache success");
				}
				else
				{
					await FuturesDataBackupManager.Instance.UpdateDataAsync(dataType.ToString(), response);
				}
				return response;
			}
			catch (Exception ex)
			{
				APMLogger.AddTradeExceptionAndLocal(ex, $"FuturesWebDataHelper.GetFuturesDataAsStringAsync.{dataType}", ex.ToString() ?? "");
				return null;
			}
		}

		public static async Task<string> GetFuturesVersionAsync()
		{
			try
			{
				// Has no backup fallback: an invalid or failed request gives null, and otherwise
				// the bare "data" field is returned.
				string response = await GetFuturesDataFromWebAsync(HttpManager.GetReplaceUrl(UrlType.FuturesVersion)).ConfigureAwait(continueOnCapturedContext: false);
				if (!ValidFuturesResponse(response, FuturesDataType.COMPANYVERSION))
				{
					return null;
				}
				JsonObject jObject = JsonHelper.GetJObjectByString(response);
				string remoteVersion = jObject["data"]?.ToString();
				return remoteVersion;
			}
			catch (Exception ex)
			{
				LogHelper.Trade.LogError($"FuturesVersion:Get failed, {ex}");
				return null;
			}
		}

		private static async Task<string> GetFuturesDataFromWebAsync(string url)
		{
			try
			{
				// Any exception becomes null, which ValidFuturesResponse rejects, sending callers
				// on to the backup.
				return await HttpHelper.HttpGetStringAsync(url, "application/x-www-form-urlencoded", 3000, null, null, null, null, 1).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				LogHelper.Trade.LogError($"Get {url} failed, {ex}");
				return null;
			}
		}

		private static bool ValidFuturesResponse(string response, FuturesDataType dataType = FuturesDataType.COMPANIESDETAIL)
		{
			try
			{
				if (string.IsNullOrEmpty(response))
				{
					return false;
				}
				JsonObject jObjectByString = JsonHelper.GetJObjectByString(response);
				if (jObjectByString == null)
				{
					return false;
				}
				// A missing "code" key makes the indexer return null, so ToString throws and the
				// catch reports false. A numeric 0 and the string "0" both print as "0" and pass.
				string code = jObjectByString["code"].ToString();
				if (code != "0")
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogHelper.Trade.LogError(ex.ToString());
				return false;
			}
		}
	}
}
