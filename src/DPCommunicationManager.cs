using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// This class is responsible to make communication of plugin with 
/// server part 
/// </summary>
public class DPCommunicationManager : MonoBehaviour {

    public static DPCommunicationManager       inst;

    void Awake() {
        inst                = this;
        baseURL             = Environment.GetEnvironmentVariable("ACCOUNT_SERVER_URL") ?? "https://functions.dandelion.example/";
        appID               = "1234567890";
        responseAttributes  = new Dictionary<string, string>();

    }


    string                                     baseURL;
    string                                     appID;

    Dictionary<string, string>                 responseAttributes;


    public string                              BaseURL             { get { return baseURL; }}
    public string                              AppID               { get { return appID; }}
    public Dictionary<string, string>          ResponseAttributes  { get { return responseAttributes; } set { responseAttributes = value; } }

    /// <summary>
    /// Sends request and sets the result to ResponseAttributes property.
    /// ResponseAttributes must be checked to contain successful key and parsed results.
    /// </summary>
    /// <param name="form">created WWW form to be send via request</param>
    /// <param name="url">final URL to be used to request</param>
    public IEnumerator sendRequest(WWWForm form, string url, Action doLast) {
        using (var www = UnityWebRequest.Post(url, form)) {

            yield return www.SendWebRequest();
            // On failure the old response dictionary is kept, with only "successful" and "status"
            // overwritten, so stale keys from an earlier reply may remain.
            if (www.result != UnityWebRequest.Result.Success) {
                Debug.Log(www.error);
                responseAttributes["successful"]    = "false";
                responseAttributes["status"]        = "500";
                // doLast runs on both paths and must read ResponseAttributes to tell them apart.
                doLast();
            } else {
                string responseJson         = www.downloadHandler.text;
                Debug.Log("response");
                Debug.Log(responseJson);
                // A successful reply replaces the whole dictionary; a reply that is not a flat string
                // map is handled as a failure.
                try {
                    responseAttributes      = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseJson);
                } catch (JsonException) {
                    responseAttributes["successful"]    = "false";
                    responseAttributes["status"]        = "500";
                }
                doLast();
            }
        }
    }




}
