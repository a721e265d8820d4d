using UnityEngine;
using System;

/// <summary>
/// Holds one branch to run and whether it has already been completed.
/// </summary>
[Serializable]
public class Branch {

  [SerializeField]
  public GameObject messageBranch;

  [SerializeField]
  public bool branchComplete;

  public GameObject getMessageBranch() {
    return this.messageBranch;
  }

  public bool getBranchComplete() {
    return this.branchComplete;
  }

  public void setBranchComplete() {
    this.branchComplete = true;
  }

}

/// <summary>
/// Runs the first branch that is not yet completed; once every branch is done, it removes itself.
/// </summary>
public class ConvoBranch : MonoBehaviour {
    public Branch[] theBranches;

    // Use this for initialization
    void Start () {
      checkCompletion();
    }

    public void setBranchCompleteAtIndex(int index) {
      theBranches[index].setBranchComplete();
    }

    //should check if there are any uncompleted branches.
    //if so, then load first one.
    //if not, destroy convo branch.
    void checkCompletion() {
      for(int i = 0; i < theBranches.Length; i++) {
        if(!theBranches[i].getBranchComplete()){
          // Only one branch is started per Start call; the branches after it are not checked.
          Instantiate(theBranches[i].getMessageBranch());
          return;
        }
      }

      Destroy(this.gameObject);
    }
}
