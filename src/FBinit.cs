/*
 * Initialises the Facebook SDK when the object starts and, once initialisation completes, requests
 * login with profile, email and friend-list read permissions.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

public class FBinit : MonoBehaviour
{
    void Start()
    {
        if(!FB.IsInitialized)
        {
            // When the SDK is already initialised, Init is not called, so no login request is made
            // from here.
            FB.Init(OnInitComplete, OnHideUnity, null);
        }
    }
    void Update()
    {

    }
    void OnInitComplete()
    {
        CallFBLogin();
    }
    void OnHideUnity(bool isGameShown)
    {

    }
    void CallFBLogin()
    {
        List<string> permissions = new List<string>();
        permissions.Add("public_profile");
        permissions.Add("email");
        permissions.Add("user_friends");
        FB.LogInWithReadPermissions(permissions, null);     
    }
}
