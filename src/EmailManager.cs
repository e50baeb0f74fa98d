/*
 * Fills a container with five email item views each time the component is enabled and returns them
 * to a shared object pool when it is disabled. Each item is taken from the pool under the item key
 * when one is available; otherwise it is instantiated from the prototype and registered with the
 * pool. Every item is linked to the same viewer and pushed onto a stack, so ClearEmails recycles
 * exactly the items that were listed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class EmailManager : MonoBehaviour
{
    public EmailItemCtrl emailItemPrototype;
    public GameObject emailContainer;
    public GameObject emailView;
    public NavigatorCtrl functionNavigator;

    /// <summary>
    /// Holds only the items made by ListEmails since the last clear, and ClearEmails empties it.
    /// </summary>
    Stack<EmailItemCtrl> emails = new Stack<EmailItemCtrl>();

    const string emailItemPrefab = "EmailItemCtrl";

    void OnEnable()
    {
        ListEmails();
    }

    void OnDisable()
    {
        ClearEmails();
    }

    void ClearEmails()
    {
        while(emails.Count != 0)
        {
            var go = emails.Pop();
            SimpleObjectPool.Instance.RecycleObject(go.gameObject);
        }
    }

    public void ListEmails()
    {
        for(int i = 0; i != 5; i++)
        {
            GameObject newGo;
            EmailItemCtrl email;
            if (SimpleObjectPool.Instance.TryGetObject(emailItemPrefab, out newGo))
            {
                newGo.transform.SetParent(emailContainer.transform);
                newGo.transform.localScale = Vector3.one;
                email = newGo.GetComponent<EmailItemCtrl>();
            }
            else
            {
                email = Instantiate(emailItemPrototype, emailContainer.transform);
                SimpleObjectPool.Instance.HandleObject(emailItemPrefab, email.gameObject);
            }
            
            email.emailViewer = emailView;
            emails.Push(email);
        }
    }

    public void DeleteRead()
    {

    }

    public void QuickReceive()
    {

    }

    public void BackNavigationHanlder()
    {
        functionNavigator.NavigateTo("main");
    }
}
