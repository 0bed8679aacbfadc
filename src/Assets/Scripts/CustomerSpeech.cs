/*
 * Speech bubble that types text out letter by letter, holds it, and fades its panel, text and
 * optional picture. StartText resets everything at zero alpha. Update types the text, fades it in,
 * and after a one-second hold sets the flag IsTextEnd reports. Close fades the bubble out, then
 * hides every renderer and clears the flag IsCloseEnd watches. Both the player and customer
 * bubbles use this class.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CustomerSpeech : MonoBehaviour
{
    public TextMeshProUGUI Text;

    public SpriteRenderer SpriteImage;

    SpriteRenderer spriteRenderer;

    string finalText;

    float nextLetter;

    int letterN;

    float endText;



    bool end;

    bool closing;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.enabled = false;
        Text.enabled = false;
        if(SpriteImage != null){
            SpriteImage.enabled = false;
        }
        // Empty rather than null, so the length check in Update works before any StartText.
        finalText = "";
    }

    public void StartText(string text, Sprite sprite = null){
        Text.text = "";
        finalText = text;
        nextLetter = 0.1f;
        letterN = 0;
        endText = 1;
        spriteRenderer.enabled = true;
        Text.enabled = true;
        // The picture shows only when both a renderer and a sprite are given; otherwise it is
        // hidden.
        if(SpriteImage != null && sprite != null){
            SpriteImage.enabled = true;
            SpriteImage.sprite = sprite;
        }else if(SpriteImage != null){
            SpriteImage.enabled = false;
        }
        end = false;
        spriteRenderer.color = new Color(spriteRenderer.color.r,spriteRenderer.color.g,spriteRenderer.color.b, 0);
        Text.color = new Color(Text.color.r,Text.color.g,Text.color.b, 0);

        if(SpriteImage != null){
            SpriteImage.color = new Color(SpriteImage.color.r,SpriteImage.color.g,SpriteImage.color.b, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(letterN < finalText.Length){
            nextLetter -= Time.deltaTime;

            if(nextLetter <= 0){
                // The delay after each letter depends on that letter: 0.3 s after '.' or ',', else
                // 0.03 s. For example, "Hi." shows H at 0.1 s, Hi at 0.13 s and Hi. at 0.16 s.
                if(finalText[letterN] == '.' || finalText[letterN] == ','){
                    nextLetter = 0.3f;
                }else{
                    nextLetter = 0.03f;
                }
                letterN++;
                Text.text = finalText.Substring(0, letterN);
            }
        }else if(endText > 0){
            endText -= Time.deltaTime;
        }else{
            end = true;
        }

        if(!end && !closing){
            opacity(1);
        }

        if(closing){
            opacity(0);
            // Easing never quite reaches zero, so an alpha of 0.01 counts as faded out.
            if(spriteRenderer.color.a <= 0.01){
                Text.enabled = false;
                spriteRenderer.enabled = false;
                if(SpriteImage != null){
                    SpriteImage.enabled = false;
                }
                closing = false;
            }
        }
    }

    public void Close(){
        closing = true;
    }

    public bool IsTextEnd(){
        return end;
    }

    public bool IsCloseEnd(){
        return !closing;
    }

    void opacity(float n){
            // Moves each alpha a fraction deltaTime*20 of the way toward n, about a third per
            // frame at 60 fps, which gives an eased fade.
            spriteRenderer.color = new Color(spriteRenderer.color.r,spriteRenderer.color.g,spriteRenderer.color.b, spriteRenderer.color.a  + ((n - spriteRenderer.color.a) * Time.deltaTime  * 20));
            Text.color = new Color(Text.color.r,Text.color.g,Text.color.b, Text.color.a + ((n - Text.color.a) * Time.deltaTime * 20));
            if(SpriteImage != null){
                SpriteImage.color = new Color(SpriteImage.color.r,SpriteImage.color.g,SpriteImage.color.b, SpriteImage.color.a  + ((n - SpriteImage.color.a) * Time.deltaTime  * 20));
            }
        }
}
