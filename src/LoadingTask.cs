/*
 * Declares an abstract generic task type that adds nothing to BaseTask.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.Common;
using UnityEngine.UI;

public abstract class LoadingTask<TArg, TResult> : BaseTask<TArg, TResult>
{

}
