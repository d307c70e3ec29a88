/*
 * Carries a cloud reply: a version number starting at 0, an HTTP status defaulting to OK, and a
 * file list that starts empty.
 */
using System;
using System.Collections.Generic;

using System.Net;

namespace Privotec.Api.Web.JalsavanCloud
{
    public class CloudRespondData
    {
        public long Version { get; set; } = 0;

        public HttpStatusCode Code { get; set; } = HttpStatusCode.OK;

        public List<EntityFile> files { get; set; } = new List<EntityFile>();
    }
}
