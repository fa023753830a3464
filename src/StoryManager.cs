/*
 * Plays a cartoon story one page at a time in a single Image, where Next and Prev step CurrentPage
 * and replay the DOTween animation whose id is the page number as a string. OnEnable resets the
 * view to page 0, and OnDisable hides the overlay child and rewinds the tween. Moving from the
 * second-to-last page to the last one hides the text and Prev and starts the last page shrunk.
 * DoPauseContol pauses a tween by id and sets fixed poses for ids 4 to 7, where id 7 hides
 * everything and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoryManager : MonoBehaviour {
    public Sprite[] Cartoon;
    public GameObject CartoonView;
    public GameObject NextBtn;
    public GameObject PrevBtn;
    public GameObject Text;
    public GameObject Closebtn;
    int CurrentPage;

    private void OnEnable()
    {
        // Undoes what DoPauseContol id 7 changes (NextBtn colour, CartoonView alpha, both hidden)
        // and the transform set by ids 4 to 6, so reopening starts clean.
        NextBtn.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        CartoonView.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        NextBtn.SetActive(true);
        CartoonView.SetActive(true);
        CartoonView.transform.localPosition = new Vector3(0, 0, 0);
        CartoonView.transform.localScale = new Vector3(1, 1, 1);
        CartoonView.transform.localRotation = Quaternion.Euler(0, 0, 0);
        CurrentPage = 0;
        // Cartoon needs at least one sprite here.
        CartoonView.GetComponent<Image>().sprite = Cartoon[CurrentPage];
        PrevBtn.SetActive(false);
        Text.SetActive(true);
        Closebtn.SetActive(true);

    }

    private void OnDisable()
    {
        CartoonView.transform.GetChild(0).gameObject.SetActive(false);

        // Pausing and then rewinding puts the tween back at its start for the next time the story
        // is enabled.
        CartoonView.GetComponent<DOTweenAnimation>().DOPause();
        CartoonView.GetComponent<DOTweenAnimation>().DORewind();
    }

    public void nextBtn() {
        
        // On the last page Next closes the story instead of advancing.
        if (CurrentPage == Cartoon.Length-1)
        {
            closeStory();
        }else if(CurrentPage == Cartoon.Length - 2)
        {
            // With 5 pages, CurrentPage 3 moves to 4 here, and Prev stays hidden on the last page,
            // so it can't be stepped back.
            Text.SetActive(false);
            PrevBtn.SetActive(false);
            CurrentPage++;
            CartoonView.GetComponent<Image>().sprite = Cartoon[CurrentPage];
            // Unlike other pages, the final page starts at scale 0.3 and this branch plays no
            // PageMove sound.
            CartoonView.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            CartoonView.GetComponent<DOTweenAnimation>().DOPause();
            CartoonView.GetComponent<DOTweenAnimation>().DOPlayById(CurrentPage.ToString());
        }
        else
        {
            // Child 0 shows on page 2 only.
            if(CurrentPage == 1)
            {
                CartoonView.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                CartoonView.transform.GetChild(0).gameObject.SetActive(false);
            }
            PrevBtn.SetActive(true);
            CurrentPage++;
            CartoonView.GetComponent<Image>().sprite = Cartoon[CurrentPage];
            // Resets the transform so rotation or scale left by DoPauseContol does not carry into
            // the new page.
            CartoonView.transform.localPosition = new Vector3(0, 0, 0);
            CartoonView.transform.localScale = new Vector3(1, 1, 1);
            CartoonView.transform.localRotation = Quaternion.Euler(0, 0, 0);
            // The tween id is the new page index, so moving to page 3 plays id "3".
            CartoonView.GetComponent<DOTweenAnimation>().DOPause();
            CartoonView.GetComponent<DOTweenAnimation>().DOPlayById(CurrentPage.ToString());
            AudioController.Play("PageMove");
        }
    }
    public void prevBtn() {
        
        // Going from page 1 to 0 hides Prev, matching OnEnable; page 0 has no bound check and
        // relies on Prev being hidden.
        if(CurrentPage == 1)
        {
            PrevBtn.SetActive(false);
        }
        CurrentPage--;
        // Applies the same rule as nextBtn: child 0 is visible only at index 2.
        CartoonView.transform.GetChild(0).gameObject.SetActive(CurrentPage == 2);
        CartoonView.GetComponent<Image>().sprite = Cartoon[CurrentPage];
        CartoonView.transform.localPosition = new Vector3(0, 0, 0);
        CartoonView.transform.localScale = new Vector3(1, 1, 1);
        CartoonView.transform.localRotation = Quaternion.Euler(0, 0, 0);
        CartoonView.GetComponent<DOTweenAnimation>().DOPause();
        CartoonView.GetComponent<DOTweenAnimation>().DOPlayById(CurrentPage.ToString());
        AudioController.Play("PageMove"); 
    }
    public void DoPauseContol(int id) {
        CartoonView.GetComponent<DOTweenAnimation>().DOPauseAllById(id.ToString());
        // Each id leaves a fixed pose after pausing, and for id 6 it also starts the next page's
        // tween, so on page 6 it plays "7".
        if(id == 4)
        {
            CartoonView.transform.localRotation = Quaternion.Euler(0, 0, 12);
        }
        if(id == 5)
        {
            CartoonView.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        if(id == 6)
        {
            CartoonView.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            CartoonView.GetComponent<DOTweenAnimation>().DOPlayById((CurrentPage+1).ToString());
        }
        if(id == 7)
        {
            CartoonView.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            NextBtn.SetActive(false);
            CartoonView.SetActive(false);
            // Deactivating this object runs OnDisable, which rewinds the tween; OnEnable restores
            // the colours and active states.
            this.gameObject.SetActive(false);
        }
    }
    
    public void closeStory() {
        AudioController.Play("PageMove");
        // OnDisable runs here too, so the next opening starts from page 0.
        this.gameObject.SetActive(false);
    }
}
