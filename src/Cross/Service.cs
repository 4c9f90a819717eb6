/*
 * Sends a referrer type that was saved to a file, together with the generated id, in a JSON
 * request, and deletes the file when that request completes.
 */
using UnityEngine;
using System;
using System.IO;

using LitJson;

namespace Cross
{
    public class Service
    {
        /// <summary>
        /// インストール元を登録
        /// </summary>
        /// <returns></returns>
        public static JsonOperation RegisterReferrerType()
        {
            // A missing generated id, a missing file or an empty file each return null without
            // sending anything.
            var id = Utility.GenerateId; if (string.IsNullOrEmpty(id)) return null;
            // The directory string is joined directly to the file name, so it must end with a path
            // separator.
            var path = Utility.SaveStorageDirectory + "Referrer.txt";
            Debug.Log("Referrer Read : " + path);

            string type;
            if (File.Exists(path))
            {
                using (var sr = new StreamReader(path))
                {
                    type = sr.ReadToEnd();
                    sr.Close();
                }
            }
            else
            {
                return null;
            }

            if (string.IsNullOrEmpty(type))
            {
                return null;
            }

            System.Action<JsonOperation> complete = (JsonOperation jsonOperation) =>
            {
                // Because the file is deleted on completion, later calls return null until the
                // file is written again.
                if ((File.Exists(path)))
                {
                    File.Delete(path);
                }
            };

            JsonOperation jsonRequest = null;
            jsonRequest = JsonManager.Create(
                "https://api.referrer.example/BeerPongWeb/rest/referrer/registerGenerateId",
                complete,
                null,
                null,
                Post.ReferrerType, type,
                "generateId", id
            );
            // The request is started here, and the returned operation lets callers follow it.
            jsonRequest.Start();
            return jsonRequest;
        }
    }
}
