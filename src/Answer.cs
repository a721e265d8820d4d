using UnityEngine;
using System;

/// <summary>
/// An accepted answer, in lowercase, and the block it spawns.
/// </summary>
[Serializable]
public class Answer {

  [SerializeField]
  public string answer;

  [SerializeField]
  public GameObject associatedAnswerBlock;

  public string GetAnswer() {
    return this.answer;
  }

  public GameObject GetAssociatedAnswerBlock() {
    return this.associatedAnswerBlock;
  }

}
