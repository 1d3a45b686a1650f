/*
 * Unity component exposing one public integer field; its constructor and methods are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreManager : MonoBehaviour
{
    public int wScore;

    public ScoreManager() { }

    public void Start() { }

    public void Update() { }

    public void Main() { }
}
