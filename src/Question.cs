using UnityEngine;
using System;

/// <summary>
/// The question a block asks after its messages; an empty question means none.
/// </summary>
[Serializable]
public class Question {

  [SerializeField]
  public string question = string.Empty;

  [SerializeField]
  public float scrollSpeed;

  public string getQuestion() {
    return this.question;
  }

  public float getScrollSpeed() {
    return this.scrollSpeed;
  }

}
