using UnityEngine;
using System;

/// <summary>
/// One message of a dialogue: its text, typing speed, Enter prompt, and the image and query it shows
/// (0 for none).
/// </summary>
[Serializable]
public class Message {

  [SerializeField]
  public string message;

  [SerializeField]
  public float scrollSpeed;

  [SerializeField]
  public bool clickToProgress;

  [SerializeField]
  public int imageIndex;

  [SerializeField]
  public int queryIndex;

  public string getMessage() {
    return this.message;
  }

  public float getScrollSpeed() {
    return this.scrollSpeed;
  }

  public bool getClickToProgress() {
    return this.clickToProgress;
  }

  public int getImageIndex() {
    return this.imageIndex;
  }

  public int getQueryIndex() {
    return this.queryIndex;
  }

}
