//再サイズを可能にするスクリプト
public class ResizeText : UnityEngine.MonoBehaviour
{
    private int fixFontSize;//指定のフォントサイズ
    private float pixX;//指定のpixelOffset
    private float pixY;//指定のpixelOffset
    private float fixWidth = 600.0f;//指定サイズの幅
    private float fixHeight = 1024.0f;//指定サイズの高さ
    private float corTall = 1.0f;//サイズの高さの修正調整あまり使わない
    private float corWide = 1.0f;//サイズの幅修正調整

    /// <summary>
    /// Captures the authored font size and offset once; each frame rescales from these originals,
    /// so sizes never compound.
    /// </summary>
    void Start()
    {

        //位置調整に使うフォントサイズを保存基準は（1024＊576）480横
        fixFontSize = guiText.fontSize;
        //ゲームのピクセルオフセットの値を保存
        pixX = guiText.pixelOffset.x;
        pixY = guiText.pixelOffset.y;



    }

    void Update()
    {

        fontResize();
    }

    void fontResize()
    {
        int fontSize;
        int pixOffsetX;
        int pixOffsetY;

        //指定サイズの幅と高さ実際の画面の幅と高さ
        float scrW = UnityEngine.Screen.width;
        float scrH = UnityEngine.Screen.height;

        // Screen size as a percentage of the 600 by 1024 reference: a 300-pixel-wide screen gives
        // 100 / (600 / 300) = 50.
        float radW = 100.0f / (fixWidth / scrW);
        float radH = 100.0f / (fixHeight / scrH);
        float zoomSize;

        // Portrait screens follow the width ratio; landscape and square screens follow the height
        // ratio.
        if (scrW < scrH)
        {
            zoomSize = radW * corTall;
        }
        else
        {
            zoomSize = radH * corWide;

        }
        //フォントサイズを変更
        fontSize = (int)(fixFontSize * (zoomSize / 100));
        //ポジション調整情報
        pixOffsetX = (int)(pixX * (zoomSize / 100));
        // The casts truncate toward zero, so at 50 percent an offset of 15 becomes 7.
        pixOffsetY = (int)(pixY * (zoomSize / 100));

        //関数を用いるためにプロパティにセット
        guiText.fontSize = fontSize;
        guiText.pixelOffset = new UnityEngine.Vector2(pixOffsetX, pixOffsetY);
    }
}
