using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

// Class that does all sorts of slot machine related calculations/lookups in relation to configurations of SlotTypes/SlotMachineDenominations etc.
// Contains all the methods used for placing the symbols and paylines and various elements of the slot machine.
public class SlotUtilityFunctions
{
    protected static PhantomColor scatterPayboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.00f);
    protected static PhantomColor bonusPayboxColor = new PhantomColor(0.992f, 0.549f, 0.000f, 1.00f); 

    protected static PhantomPoint symbolOffset = new PhantomPoint(0.00f, 0.00f);

    protected static PhantomColor[] unity5x3PaylineColors = new PhantomColor[] { new PhantomColor(1.000f, 0.000f, 0.000f, 1.00f), new PhantomColor(1.000f, 1.000f, 0.000f, 1.00f), new PhantomColor(1.000f, 0.173f, 1.000f, 1.00f), new PhantomColor(0.149f, 0.518f, 0.102f, 1.00f), new PhantomColor(0.196f, 0.071f, 0.996f, 1.00f), new PhantomColor(0.588f, 0.000f, 0.698f, 1.00f), new PhantomColor(0.000f, 1.000f, 1.000f, 1.00f), new PhantomColor(1.000f, 0.682f, 0.000f, 1.00f), new PhantomColor(0.000f, 1.000f, 0.000f, 1.00f), new PhantomColor(0.831f, 0.620f, 0.094f, 1.00f), new PhantomColor(0.467f, 0.718f, 1.000f, 1.00f), new PhantomColor(1.000f, 0.533f, 0.325f, 1.00f), new PhantomColor(0.788f, 0.788f, 0.788f, 1.00f), new PhantomColor(0.910f, 0.604f, 1.000f, 1.00f), new PhantomColor(0.749f, 0.686f, 0.000f, 1.00f), new PhantomColor(0.576f, 0.000f, 0.000f, 1.00f), new PhantomColor(0.000f, 0.043f, 0.871f, 1.00f), new PhantomColor(0.631f, 0.651f, 0.976f, 1.00f), new PhantomColor(0.000f, 0.996f, 0.957f, 1.00f), new PhantomColor(0.886f, 0.757f, 0.490f, 1.00f), new PhantomColor(0.000f, 1.000f, 0.498f, 1.00f), new PhantomColor(0.000f, 0.980f, 0.498f, 1.00f), new PhantomColor(0.898f, 0.875f, 0.529f, 1.00f), new PhantomColor(0.910f, 0.502f, 0.294f, 1.00f), new PhantomColor(0.996f, 0.208f, 0.988f, 1.00f) };
    protected static PhantomColor[] phantomHexPaylineColors = new PhantomColor[] { new PhantomColor(1.000f, 0.000f, 0.000f, 1.00f), new PhantomColor(1.000f, 1.000f, 0.000f, 1.00f), new PhantomColor(1, 0.01176471f, 0.5411765f, 1.00f), new PhantomColor(0.003921569f, 0.4f, 0.13333334f, 1.00f), new PhantomColor(0f, 0f, 0.99607843f, 1.00f), new PhantomColor(0.58431375f, 0.000f, 0.800f, 1.00f), new PhantomColor(0.000f, 1.000f, 1.000f, 1.00f), new PhantomColor(0.9764706f, 0.5882353f, 0.000f, 1.00f), new PhantomColor(0.000f, 1.000f, 0.003921569f, 1.00f), new PhantomColor(0.56862745f, 0.43921570f, 0.06666667f, 1.00f), new PhantomColor(0.43137255f, 0.65882355f, 0.94509804f, 1.00f), new PhantomColor(0.41960785f, 0.20392157f, 0.1254902f, 1.00f), new PhantomColor(0.53333336f, 0.53333336f, 0.53333336f, 1.00f), new PhantomColor(0.38431373f, 0.23529412f, 0.42745098f, 1.00f), new PhantomColor(0.654902f, 0.6392157f, 0.007843138f, 1.00f), new PhantomColor(0.68235296f, 0.000f, 0.000f, 1.00f), new PhantomColor(0.000f, 0.019607844f, 0.5294118f, 1.00f), new PhantomColor(0.42745098f, 0.43529412f, 0.65882355f, 1.00f), new PhantomColor(0.000f, 0.654902f, 0.627451f, 1.00f), new PhantomColor(1.000f, 0.92941177f, 0.76862746f, 1.00f), new PhantomColor(0.9137255f, 0.9019608f, 0.5921569f, 1.00f), new PhantomColor(0.000f, 0.99607843f, 0.70980394f, 1.00f), new PhantomColor(0.9137255f, 0.9019608f, 0.5921569f, 1.00f), new PhantomColor(0.9098039f, 0.5019608f, 0.29411766f, 1.00f), new PhantomColor(1.000f, 0.20784314f, 0.99215686f, 1.00f), new PhantomColor(1.000f, 0.78039217f, 0.5647059f, 1.00f), new PhantomColor(0.000f, 0.7921569f, 0.007843138f, 1.00f), new PhantomColor(0.023529412f, 0.4117647f, 1,  1.00f), new PhantomColor(1.000f, 0.54901963f, 0.54901963f, 1.00f), new PhantomColor(0.7254902f, 0.78039217f, 0.9411765f, 1.00f), new PhantomColor(0.5686275f, 0.34117648f, 0.05490196f, 1.00f), new PhantomColor(0.8666667f, 0.54901963f, 0.87058824f, 1.00f), new PhantomColor(0.4117647f, 0.67058825f, 0.41960785f, 1.00f), new PhantomColor(0.6156863f, 0.7647059f, 0.57254905f, 1.00f), new PhantomColor(0.34509805f, 0.36078432f, 0.99215686f, 1.00f), new PhantomColor(0.8235294f, 1.000f, 0.000f, 1.00f) };

    protected static PaylineShape[] unity5x3PaylineShapes = new PaylineShape[] { new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 1, 1), new PaylineShape(3, 3, 2, 3, 3), new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3), new PaylineShape(1, 3, 1, 3, 1), new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(2, 2, 2, 1, 1), new PaylineShape(2, 2, 2, 3, 3) };
    protected static PaylineShape[] phantomHexPaylineShapes = new PaylineShape[] { new PaylineShape(2,2,1,2,2),new PaylineShape(4,5,5,5,4),new PaylineShape(2,3,3,3,2),new PaylineShape(4,4,3,4,4),new PaylineShape(3,4,4,4,3),new PaylineShape(3,3,2,3,3),new PaylineShape(2,2,2,2,2),new PaylineShape(4,5,4,5,4),new PaylineShape(2,3,2,3,2),new PaylineShape(4,4,4,4,4),new PaylineShape(3,4,3,4,3),new PaylineShape(3,3,3,3,3),new PaylineShape(2,2,2,3,3),new PaylineShape(4,5,4,4,3),new PaylineShape(3,4,3,3,2),new PaylineShape(3,3,3,4,4),new PaylineShape(2,3,2,3,3),new PaylineShape(4,4,4,4,3),new PaylineShape(3,3,3,3,2),new PaylineShape(3,4,3,4,4),new PaylineShape(2,3,2,2,2),new PaylineShape(4,4,4,5,4),new PaylineShape(3,3,2,3,2),new PaylineShape(3,4,4,4,4),new PaylineShape(2,3,3,4,3),new PaylineShape(4,4,3,3,3),new PaylineShape(3,3,2,2,2),new PaylineShape(3,4,4,5,4),new PaylineShape(4,4,3,4,3),new PaylineShape(2,3,3,3,3),new PaylineShape(2,2,2,3,2),new PaylineShape(4,5,4,4,4),new PaylineShape(3,3,3,4,3),new PaylineShape(3,4,3,3,3),new PaylineShape(4,4,3,3,2),new PaylineShape(2,3,3,4,4) };

    protected static float[] unity5x3PaylineOffsets = new float[] { 0.0f, 0.0f, 0.0f, -0.1f, 0.1f, -0.05f, 0.05f, -0.05f, 0.05f, -0.075f, 0.075f, -0.075f, 0.075f, 0.075f, -0.075f, 0.025f, -0.025f, -0.025f, 0.025f, 0.05f, -0.05f, 0.1f, -0.1f, -0.025f, -0.025f };
    public static PhantomColor[] unity5x4PaylineColors = new PhantomColor[] { new PhantomColor(1.000f, 0.000f, 0.000f, 1.00f), new PhantomColor(1.000f, 1.000f, 0.000f, 1.00f), new PhantomColor(1.000f, 0.173f, 1.000f, 1.00f), new PhantomColor(0.149f, 0.518f, 0.102f, 1.00f), new PhantomColor(0.196f, 0.071f, 0.996f, 1.00f), new PhantomColor(0.588f, 0.000f, 0.698f, 1.00f), new PhantomColor(0.000f, 1.000f, 1.000f, 1.00f), new PhantomColor(1.000f, 0.682f, 0.000f, 1.00f), new PhantomColor(0.000f, 1.000f, 0.000f, 1.00f), new PhantomColor(0.831f, 0.620f, 0.094f, 1.00f), new PhantomColor(0.467f, 0.718f, 1.000f, 1.00f), new PhantomColor(1.000f, 0.533f, 0.325f, 1.00f), new PhantomColor(0.788f, 0.788f, 0.788f, 1.00f), new PhantomColor(0.910f, 0.604f, 1.000f, 1.00f), new PhantomColor(0.749f, 0.686f, 0.000f, 1.00f), new PhantomColor(0.576f, 0.000f, 0.000f, 1.00f), new PhantomColor(0.000f, 0.043f, 0.871f, 1.00f), new PhantomColor(0.631f, 0.651f, 0.976f, 1.00f), new PhantomColor(0.000f, 0.996f, 0.957f, 1.00f), new PhantomColor(0.886f, 0.757f, 0.490f, 1.00f), new PhantomColor(0.000f, 1.000f, 0.498f, 1.00f), new PhantomColor(0.000f, 0.980f, 0.498f, 1.00f), new PhantomColor(0.898f, 0.875f, 0.529f, 1.00f), new PhantomColor(0.910f, 0.502f, 0.294f, 1.00f), new PhantomColor(0.996f, 0.208f, 0.988f, 1.00f), new PhantomColor(1.000f,0.78039217f,0.5647059f,1.00f), new PhantomColor(0.000f,0.7921569f,0.007843138f,1.00f), new PhantomColor(0.023529412f,0.4117647f,1, 1.00f), new PhantomColor(1.000f,0.54901963f,0.54901963f,1.00f), new PhantomColor(0.7254902f,0.78039217f,0.9411765f,1.00f), new PhantomColor(0.5686275f,0.34117648f,0.05490196f,1.00f), new PhantomColor(0.8666667f,0.54901963f,0.87058824f,1.00f), new PhantomColor(0.4117647f,0.67058825f,0.41960785f,1.00f), new PhantomColor(0.6156863f,0.7647059f,0.57254905f,1.00f), new PhantomColor(0.8235294f,1.000f,0.000f, 1.00f), new PhantomColor(0.34509805f,0.36078432f,0.99215686f, 1.00f), new PhantomColor(1.000f, 0.98039216f,0.47058824f, 1.00f) ,new PhantomColor(0.57254905f, 0.5647059f, 0.34117648f, 1.00f), new PhantomColor(1.000f, 0.34509805f, 0.37254903f, 1.00f), new PhantomColor(0.6666667f,0.67058825f,0.49803922f, 1.00f) };

    public static PaylineShape[] unity5x4PaylineShapes = new PaylineShape[] { new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(4, 4, 4, 4, 4), new PaylineShape(2, 3, 4, 3, 2), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(4, 3, 2, 3, 4), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(3, 4, 3, 4, 3), new PaylineShape(1, 4, 1, 4, 1), new PaylineShape(4, 1, 4, 1, 4), new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(3, 4, 3, 2, 3), new PaylineShape(1, 2, 3, 4, 4), new PaylineShape(4, 3, 2, 1, 1), new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(3, 2, 3, 4, 3), new PaylineShape(1, 1, 4, 1, 1), new PaylineShape(4, 4, 1, 4, 4), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(3, 3, 4, 3, 3), new PaylineShape(1, 4, 4, 2, 1), new PaylineShape(4, 1, 1, 3, 4), new PaylineShape(2, 4, 2, 4, 2), new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(1, 2, 4, 2, 1), new PaylineShape(4, 3, 1, 3, 4), new PaylineShape(2, 2, 4, 2, 2), new PaylineShape(3, 3, 1, 3, 3), new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(4, 2, 2, 2, 4), new PaylineShape(2, 1, 4, 1, 2), new PaylineShape(3, 4, 1, 4, 3), new PaylineShape(1, 1, 2, 4, 4), new PaylineShape(4, 4, 3, 1, 1), new PaylineShape(2, 3, 1, 3, 2), new PaylineShape(3, 2, 4, 2, 3), new PaylineShape(1, 4, 2, 4, 1), new PaylineShape(4, 1, 3, 1, 4) };

    public static float[] unity5x4PaylineOffsets = new float[] { -0.0520833320f, -0.0520833320f, -0.0520833320f, -0.0520833320f, -0.0260416680f, -0.0260416680f, -0.0260416680f, -0.0260416680f, 0.000f, 0.000f, 0.000f, 0.000f, 0.0260416680f, 0.0260416680f, 0.0260416680f, 0.0260416680f, 0.0520833320f, 0.0520833320f, 0.0520833320f, 0.0520833320f, -0.1302083270f / 2f, -0.1302083270f / 2f, -0.1302083270f / 2f, -0.1302083270f / 2f, -0.078125f / 2f, -0.078125f / 2f, -0.078125f / 2f, -0.078125f / 2f, -0.026041666f / 2f, -0.026041666f / 2f, -0.026041666f / 2f, -0.026041666f / 2f, 0.026041666f / 2f, 0.026041666f / 2f, 0.026041666f / 2f, 0.026041666f / 2f, 0.078125f / 2f, 0.078125f / 2f, 0.078125f / 2f, 0.078125f / 2f };

    public static PaylineShape[] obderel40LinePaylineShapes = new PaylineShape[] { new PaylineShape(2, 2, 2, 2, 2), new PaylineShape(1, 1, 1, 1, 1), new PaylineShape(3, 3, 3, 3, 3), new PaylineShape(1, 2, 3, 2, 1), new PaylineShape(3, 2, 1, 2, 3), new PaylineShape(2, 1, 2, 3, 2), new PaylineShape(2, 3, 2, 1, 2), new PaylineShape(1, 1, 2, 3, 3), new PaylineShape(3, 3, 2, 1, 1), new PaylineShape(1, 2, 1, 2, 1), new PaylineShape(3, 2, 3, 2, 3), new PaylineShape(2, 1, 1, 1, 2), new PaylineShape(2, 3, 3, 3, 2), new PaylineShape(1, 2, 2, 2, 1), new PaylineShape(3, 2, 2, 2, 3), new PaylineShape(2, 2, 1, 2, 2), new PaylineShape(2, 2, 3, 2, 2), new PaylineShape(1, 3, 1, 3, 1), new PaylineShape(3, 1, 3, 1, 3), new PaylineShape(3, 1, 2, 1, 3), new PaylineShape(1, 3, 2, 3, 1), new PaylineShape(1, 3, 3, 3, 1), new PaylineShape(3, 1, 1, 1, 3), new PaylineShape(2, 1, 3, 1, 2), new PaylineShape(2, 3, 1, 3, 2), new PaylineShape(1, 1, 3, 1, 1), new PaylineShape(3, 3, 1, 3, 3), new PaylineShape(2, 1, 2, 1, 2), new PaylineShape(2, 3, 2, 3, 2), new PaylineShape(3, 3, 3, 2, 1), new PaylineShape(1, 1, 1, 2, 3), new PaylineShape(3, 2, 1, 1, 1), new PaylineShape(1, 2, 3, 3, 3), new PaylineShape(2, 2, 2, 1, 2), new PaylineShape(2, 2, 2, 3, 2), new PaylineShape(2, 1, 2, 2, 2), new PaylineShape(2, 3, 2, 2, 2), new PaylineShape(3, 2, 2, 2, 1), new PaylineShape(1, 2, 2, 2, 3), new PaylineShape(2, 3, 3, 2, 1) };
    public static PhantomColor[] obderel20LinePaylineColors = new PhantomColor[] { new PhantomColor(.8745098f, .90588236f, 0f, 1.00f), new PhantomColor(.93333334f,.37254903f, 0f, 1.00f), new PhantomColor(0f, .6666667f, .078431375f, 1.00f), new PhantomColor(.8392157f, 0f, 0f, 1.00f), new PhantomColor(0f,  .6509804f, .61960787f, 1.00f), new PhantomColor(.09019608f, .8980392f, 0f, 1.00f), new PhantomColor(.90588236f, .64705884f, 0f, 1.00f), new PhantomColor(.80784315f, .13333334f, 0f, 1.00f), new PhantomColor(0f,  .6431373f, .42352942f, 1.00f), new PhantomColor(0f, .3254902f, .81960785f, 1.00f), new PhantomColor(.7764706f, 0f, .53333336f, 1.00f), new PhantomColor(.34117648f, 0f, .9137255f, 1.00f), new PhantomColor(.60784316f,  0f, .91764706f, 1.00f), new PhantomColor(0f, 0f, .972549f, 1.00f), new PhantomColor(.7372549f, 0f, .7372549f, 1.00f), new PhantomColor(.19607843f, 0f, .9411765f, 1.00f), new PhantomColor(.91764706f, 0f, .9490196f, 1.00f), new PhantomColor(0f, .5058824f, .7764706f, 1.00f), new PhantomColor(.8f, 0f, .28235295f, 1.00f), new PhantomColor(.53333336f, .8392157f, 0f, 1.00f) };   
    public static PhantomColor[] obderel30LinePaylineColors = new PhantomColor[] { new PhantomColor(.9764706f, .62352943f, .02745098f, 1.00f), new PhantomColor(.92156863f, .34117648f, 0f, 1.00f), new PhantomColor(.98039216f, .90588236f, .05490196f, 1.00f), new PhantomColor(1f, .06666667f, .06666667f, 1.00f), new PhantomColor(.99607843f, .972549f, .011764706f, 1.00f), new PhantomColor(.99607843f, .48235294f, 0f, 1.00f), new PhantomColor(.99607843f, .78431374f, .15686275f, 1.00f),  new PhantomColor(.8666667f, .13333334f, .08235294f, 1.00f), new PhantomColor(.8352941f, .88235295f, .02745098f, 1.00f), new PhantomColor(.67058825f, .011764706f, 0f, 1.00f),   new PhantomColor(.76862746f, .98039216f, .03529412f, 1.00f), new PhantomColor(.9843137f, .5529412f, 0f, 1.00f), new PhantomColor(.9882353f, .68235296f, 0f, 1.00f),  new PhantomColor(.9882353f, .41960785f, 0f, 1.00f), new PhantomColor(.972549f, .8117647f, 0f, 1.00f), new PhantomColor(.011764706f, .9137255f, .93333334f, 1.00f ), new PhantomColor(.6862745f, .05882353f, .99215686f, 1.00f), new PhantomColor(.6901961f, 1f, .03529412f, 1.00f),  new PhantomColor(.81960785f, .12941177f, .43529412f, 1.00f), new PhantomColor(.80784315f, .14901961f, .6039216f, 1.00f), new PhantomColor(.5647059f, .99607843f, .03529412f, 1.00f), new PhantomColor(.11372549f, .84705883f, .003921569f, 1.00f), new PhantomColor(.8039216f , .1254902f, .79607844f, 1.00f), new PhantomColor(.03137255f, .7294118f, .8745098f, 1.00f), new PhantomColor(0f, .2901961f, .60784316f, 1.00f), new PhantomColor(.3647059f, 1f, .5686275f, 1.00f), new PhantomColor(.84705883f, .003921569f, .9411765f, 1.00f), new PhantomColor(.011764706f, .88235295f, .72156864f, 1.00f), new PhantomColor(.5372549f, .07450981f, .99215686f, 1.00f), new PhantomColor(.011764706f, .9137255f, .5529412f, 1.00f) };
    public static PhantomColor[] obderel40LinePaylineColors = new PhantomColor[] { new PhantomColor(.32156864f, .9490196f, .8f, 1.00f), new PhantomColor(.99607843f, 1f, .22745098f, 1.00f), new PhantomColor(.5372549f, .54901963f, .9372549f, 1.00f), new PhantomColor(.89411765f, .7294118f, .3137255f, 1.00f), new PhantomColor(.33333334f, .9764706f, .95686275f, 1.00f), new PhantomColor(.92156863f, .8156863f, .32941177f, 1.00f), new PhantomColor(.9490196f, .84313726f, .29803923f, 1.00f),  new PhantomColor(.90588236f, .32156864f, .76862746f, 1.00f), new PhantomColor(.7411765f, .22745098f, .5019608f, 1.00f), new PhantomColor(.9137255f, .54901963f, .22745098f, 1.00f),   new PhantomColor(.8117647f, .34509805f, .8235294f, 1.00f),  new PhantomColor(.53333336f, .9882353f, .22745098f, 1.00f),new PhantomColor(1f, .7176471f, .32156864f, 1.00f), new PhantomColor(.3019608f, .24313726f, .5803922f, 1.00f),  new PhantomColor(.24705882f, .6901961f, 1f, 1.00f), new PhantomColor(.43529412f, .9490196f, .6431373f, 1.00f), new PhantomColor(.85490197f, .39607844f, .3019608f, 1.00f), new PhantomColor(.9529412f, .47843137f, .3529412f, 1.00f), new PhantomColor(.7058824f, .3372549f, .9490196f, 1.00f), new PhantomColor(.8156863f, .3529412f, .827451f, 1.00f), new PhantomColor(.33333334f, .5254902f, .92156863f, 1.00f), new PhantomColor(.68235296f, .32156864f, .6627451f, 1.00f), new PhantomColor(.81960785f , .34901962f, .45882353f, 1.00f), new PhantomColor(.3882353f, .9098039f, .16862746f, 1.00f), new PhantomColor(.5176471f, .7607843f, .50980395f, 1.00f), new PhantomColor(.972549f, .99215686f, .27450982f, 1.00f), new PhantomColor(.76862746f, .34509805f, .91764706f, 1.00f), new PhantomColor(.8784314f, .2784314f, .49411765f, 1.00f), new PhantomColor(.2784314f, .9411765f, .36078432f, 1.00f), new PhantomColor(.9490196f, .3372549f, .93333334f, 1.00f), new PhantomColor(.7882353f, .94509804f, .32156864f, 1.00f), new PhantomColor(.9254902f, .33333334f, .5803922f, 1.00f), new PhantomColor(.29803923f, .94509804f, .5176471f, 1.00f), new PhantomColor(.50980395f, .6392157f, .40784314f, 1.00f), new PhantomColor(.8156863f, .32156864f, .61960787f, 1.00f), new PhantomColor(.92156863f, .48235294f, .29803923f, 1.00f), new PhantomColor(.26666668f, .7019608f, .2627451f, 1.00f), new PhantomColor(.9098039f, .22745098f, .3764706f, 1.00f), new PhantomColor(.36078432f, .9411765f, .3529412f, 1.00f), new PhantomColor(.9411765f, .35686275f, .3372549f, 1.00f) };

    public static PaylineShape[] obderel3x3MechanicalPaylineShapes = new PaylineShape[] { new PaylineShape(2, 2, 2, 0, 0), new PaylineShape(1, 1, 1, 0, 0), new PaylineShape(3, 3, 3, 0, 0), new PaylineShape(1, 2, 3, 0, 0), new PaylineShape(3, 2, 1, 0, 0), new PaylineShape(1, 2, 1, 0, 0), new PaylineShape(3, 2, 3, 0, 0), new PaylineShape(2, 1, 2, 0, 0), new PaylineShape(2, 3, 2, 0, 0) };

    public static PhantomPoint GetSymbolMidPosition(int reel, int idx, SlotTypes slotType)
    {
        if (slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.16f + 0.17f * reel + symbolOffset.x, -0.036666665f + 0.21333334f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_5X4)
        {
            return new PhantomPoint(0.24804688f + 0.12597656f * reel + symbolOffset.x, -0.05859375f + 0.14322917f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {
            return new PhantomPoint(0.275f + 0.1125f * reel + symbolOffset.x, 0.04444f + 0.180556f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3)
        {
            return new PhantomPoint(0.28203124f + 0.109375f * reel + symbolOffset.x, 0.062037036f + 0.16203703f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            return new PhantomPoint(0.24414062f + 0.1375f * reel + symbolOffset.x, 0.1944444f + 0.1166667f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI)
        {
            return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.06041667f + 0.15277778f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
        {
            return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.06944444f + 0.15694444f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.08055556f + 0.15555556f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            return new PhantomPoint(0.30273438f + 0.19765624f * reel + symbolOffset.x, 0.18888889f + 0.11805555f * idx + symbolOffset.y);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            if (reel == 0 || reel == 2 || reel == 4)
            {
                return new PhantomPoint((248 + 132 * reel) / 1024f + symbolOffset.x, (-46 + idx * 104) / 768f + symbolOffset.y);
			}
			else
			{
				return new PhantomPoint((248 + 132 * reel) / 1024f + symbolOffset.x, (-100 + idx * 104) / 768f + symbolOffset.y);
			}		
		}
        return new PhantomPoint(0.0f + symbolOffset.x, 0.0f + symbolOffset.y);
    }

    public static void SetSymbolOffset(PhantomPoint p)
    {
        symbolOffset = p;
    }

    public static float GetPayboxWidth(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return 0.16f;
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return 0.107421875f;
        }
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {
            return 0.1109375f;
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
            slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
            slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
            slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            return 0.0984375f;
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            return 0.0f;
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            return 0.134375f;
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return 0.15625f;        
		}
        return 0.0f;
    }

	public static float GetPayboxHeight(SlotTypes slotType)
	{
		if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
		{
			return 0.21333334f;
		}
		else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
		{
			return 0.14322917f;
		}
		else if (slotType == SlotTypes.OBDEREL_5X3)
		{
			return 0.180556f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
			slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
			slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			return 0.16111112f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
		{
			return 0.15694444f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return 0.0f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return 0.11805555f;
		} 
		else if (slotType == SlotTypes.PHANTOM_HEX)
        {
			return 0.13541667f;
		}
		return 0.0f;
	}

	public static float GetSymbolWidth(SlotTypes slotType)
	{
		if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
		{
			return 0.16f;
		}
		else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
		{
			return 0.107421875f;
		}
		else if (slotType == SlotTypes.OBDEREL_5X3)
		{
			return 0.1109375f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
			slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
			slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
			slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			return 0.0984375f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return 0.09375f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return 0.134375f;
		}
		else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return 0.15234375f;
        }        
		return 0.0f;
	}

	public static float GetSymbolHeight(SlotTypes slotType)
	{
		if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
		{
			return 0.21333334f;
		}
		else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
		{
			return 0.14322917f;
		}
		else if (slotType == SlotTypes.OBDEREL_5X3)
		{
			return 0.180556f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3)
		{
			return 0.16111112f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return  0.1166667f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI)
		{
			return 0.15277778f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
		{
			return 0.15694444f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return 0.11805555f;
		}
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			return 0.15555556f;
		} 
		else if (slotType == SlotTypes.PHANTOM_HEX)
        {
			return 0.13020833f;
        }
		return 0.0f;
	}

    public static PhantomRect GetSymbolBoundingRect(int reel, int row, SlotTypes slotType)
    {
        PhantomRect result = new PhantomRect();
        PhantomPoint mid = GetSymbolMidPosition(reel, row, slotType);
        float width = GetSymbolWidth(slotType);
        float height = GetSymbolHeight(slotType);
        result.x = mid.x - width / 2;
        result.y = mid.y - height / 2;
        result.w = width;
        result.h = height;
        return result;
    }

    public static PaylineShape GetPaylineShape(int payline, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return unity5x3PaylineShapes[payline];
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.OBDEREL_5X4)
        {
            return unity5x4PaylineShapes[payline];
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
            slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
            slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
            slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            if (payline >= 20)
            {
                return obderel40LinePaylineShapes[payline - 20];
            }
            else
            {
                return obderel40LinePaylineShapes[payline];
            }                                                    
        }
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {
            return obderel40LinePaylineShapes[payline];
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            return obderel40LinePaylineShapes[payline];
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            return obderel3x3MechanicalPaylineShapes[payline];
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return phantomHexPaylineShapes[payline];
        }
        return null;
    }

    public static float GetPaylineOffset(int payline, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3
            || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            // the lines past these 25 offsets (30 and 40 line machines) are drawn with none
            if (payline < unity5x3PaylineOffsets.Length)
            {
                return unity5x3PaylineOffsets[payline];
            }
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
            slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
            slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
            slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            if (payline >= 20)
            {
                return unity5x3PaylineOffsets[payline - 20];
            }
            else
            {
                return unity5x3PaylineOffsets[payline];
            }                
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.OBDEREL_5X4)
        {
            return unity5x4PaylineOffsets[payline];
        }
        return 0.0f;
    }

    public static PhantomColor GetPaylineColor(int payline, SlotTypes slotType, int paylineCount)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return unity5x3PaylineColors[payline];
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.OBDEREL_5X4)
        {
            return unity5x4PaylineColors[payline];
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
            slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
            slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
            slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            if (payline >= 20)
            {
                return obderel20LinePaylineColors[payline - 20];
            }
            else
            {                
                return obderel20LinePaylineColors[payline];
            }                     
        }
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {
			if (paylineCount <= 30)
            {
                return obderel30LinePaylineColors[payline];
            }
            else 
            {
                return obderel40LinePaylineColors[payline];
            }
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
			if (paylineCount <= 30)
			{
				return obderel30LinePaylineColors[payline];
			}
			else
			{
				return obderel40LinePaylineColors[payline];
			}           
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return phantomHexPaylineColors[payline];
        }
        
        return new PhantomColor(1f, 1f, 1f, 1f);
    }

    public static PhantomColor GetBonusPayboxColor(SlotTypes slotType)
    {
        return bonusPayboxColor;
    }

    public static PhantomColor GetScatterPayboxColor(SlotTypes slotType)
    {
        return scatterPayboxColor;
    }

    public static int GetSlotRowCount(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3
            || slotType == SlotTypes.OBDEREL_CLASSIC_5X3
            || slotType == SlotTypes.OBDEREL_CLASSIC_REI
            || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3
            || slotType == SlotTypes.OBDEREL_CLASSIC_RII
            || slotType == SlotTypes.OBDEREL_MECHANICAL_3X3
            || slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
            return 3;
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.OBDEREL_5X4)
        {
            return 4;
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return 5;
        }
        return 0;
    }

    public static int GetSlotAdjustCount(SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            return 4;
        }
        return GetSlotRowCount(slotType);
    }

    public static PhantomRect GetNextPaychartRect(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomRect(0.1287500f, 0.92f, 0.1212500f, 0.08f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {   
            return new PhantomRect(0.1287500f, 0.92f, 0.1212500f, 0.08f);
        }
        return new PhantomRect();
    }

    public static PhantomRect GetPreviousPaychartRect(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomRect(0.005f, 0.92f, 0.1212500f, 0.08f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomRect(0.005f, 0.92f, 0.1212500f, 0.08f);
        }
        return new PhantomRect();
    }

    public static PhantomRect GetClosePaychartRect(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomRect(0.8300000f, 0.92f, 0.1212500f, 0.08f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {            
            return new PhantomRect(0.83f, 0.92f, 0.1212500f, 0.08f);
        }
        return new PhantomRect();
    }

    public static void GetCashOutButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.06875f, 0.85333335f, 0.1125f, 0.046666667f);
			moRect = new PhantomRect(0.001953125f, 0.0078125f, 0.17578125f, 0.21875f);
			ocRect = new PhantomRect(0.18164062f, 0.0078125f, 0.17578125f, 0.21875f);
		}
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
			rect = new PhantomRect(0.0625f, 0.7083333f, 0.10449219f, 0.052083332f);
			moRect = new PhantomRect(0.73828125f, 0.28125f, 0.20898438f, 0.15625f);
			ocRect = new PhantomRect(0.46484375f, 0.28125f, 0.20898438f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
			rect = new PhantomRect(0.07128906f, 0.7213542f, 0.12011719f, 0.09765625f);
			moRect = new PhantomRect(0.00390625f, 0.00390625f, 0.24023438f, 0.14648438f);
			ocRect = new PhantomRect(0.00390625f, 0.50390625f, 0.24023438f, 0.14648438f);
        }
        else
        {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static void GetPayTablesButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0)
        {
            rect = new PhantomRect(0.2f, 0.85333335f, 0.1125f, 0.046666667f);
            moRect = new PhantomRect(0.7480469f, 0.046875f, 0.19921875f, 0.15625f);
            ocRect = new PhantomRect(0.5058594f, 0.046875f, 0.19921875f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.2f, 0.8516667f, 0.1125f, 0.048333332f);
			moRect = new PhantomRect(0.7207031f, 0f, 0.17578125f, 0.2265625f);
			ocRect = new PhantomRect(0.001953125f, 0.234375f, 0.17578125f, 0.2265625f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
            rect = new PhantomRect(0.16699219f, 0.7083333f, 0.099609375f, 0.052083332f);
			moRect = new PhantomRect(0.7480469f, 0.046875f, 0.19921875f, 0.15625f);
			ocRect = new PhantomRect(0.5058594f, 0.046875f, 0.19921875f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
            rect = new PhantomRect(0.20605469f, 0.7213542f, 0.12011719f, 0.09765625f);
			moRect = new PhantomRect(0.25f, 0.00390625f, 0.24023438f, 0.14648438f);
			ocRect = new PhantomRect(0.25f, 0.50390625f, 0.24023438f, 0.14648438f);
        }
        else
        {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static void GetSelectLinesButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.33f, 0.85333335f, 0.1125f, 0.046666667f);
			moRect = new PhantomRect(0.18164062f, 0.2421875f, 0.17578125f, 0.21875f);
			ocRect = new PhantomRect(0.36132812f, 0.2421875f, 0.17578125f, 0.21875f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
            rect = new PhantomRect(0.27148438f, 0.7083333f, 0.09472656f, 0.052083332f);
			moRect = new PhantomRect(0.22460938f, 0.28125f, 0.18945312f, 0.15625f);
			ocRect = new PhantomRect(0.0078125f, 0.28125f, 0.18945312f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
            rect = new PhantomRect(0.33691406f, 0.7213542f, 0.12011719f, 0.09765625f);
			moRect = new PhantomRect(0.49609375f, 0.00390625f, 0.24023438f, 0.14648438f);
			ocRect = new PhantomRect(0.49609375f, 0.50390625f, 0.24023438f, 0.14648438f);
        }
        else
        {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static void GetBetPerLineButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.4625f, 0.85333335f, 0.1125f, 0.046666667f);
			moRect = new PhantomRect(0.5410156f, 0.2421875f, 0.17578125f, 0.21875f);
			ocRect = new PhantomRect(0.7207031f, 0.2421875f, 0.17578125f, 0.21875f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
            rect = new PhantomRect(0.37597656f, 0.7083333f, 0.09082031f, 0.052083332f);
			moRect = new PhantomRect(0.2109375f, 0.49609375f, 0.18164062f, 0.15625f);
			ocRect = new PhantomRect(0.0078125f, 0.49609375f, 0.18164062f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
            rect = new PhantomRect(0.46679688f, 0.7213542f, 0.12011719f, 0.09765625f);
			moRect = new PhantomRect(0.7421875f, 0.00390625f, 0.24023438f, 0.14648438f);
			ocRect = new PhantomRect(0.7421875f, 0.50390625f, 0.24023438f, 0.14648438f);
        } else {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static void GetMaxBetButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.5950000f, 0.85333335f, 0.1125f, 0.046666667f);            
			moRect = new PhantomRect(0.36132812f, 0.0078125f, 0.17578125f, 0.21875f);
			ocRect = new PhantomRect(0.5410156f, 0.0078125f, 0.17578125f, 0.21875f);
		}
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
			rect = new PhantomRect(0.4794922f, 0.7083333f, 0.087890625f, 0.052083332f);
			moRect = new PhantomRect(0.23242188f, 0.046875f, 0.17578125f, 0.15625f);
			ocRect = new PhantomRect(0.015625f, 0.046875f, 0.17578125f, 0.15625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
			rect = new PhantomRect(0.5986328f, 0.7213542f, 0.12011719f, 0.09765625f);
			moRect = new PhantomRect(0.00390625f, 0.15625f, 0.24023438f, 0.14648438f);
			ocRect = new PhantomRect(0.00390625f, 0.65625f, 0.24023438f, 0.14648438f);
        }
        else
        {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static void GetSpinButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            rect = new PhantomRect(0.77125f, 0.85333335f, 0.145f, 0.08f);
			moRect = new PhantomRect(0.001953125f, 0.4765625f, 0.2265625f, 0.375f);
			ocRect = new PhantomRect(0.23242188f, 0.4765625f, 0.2265625f, 0.375f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4)
        {
			rect = new PhantomRect(0.8173828f, 0.69921875f, 0.12695312f, 0.075520836f);
			moRect = new PhantomRect(0.734375f, 0.50390625f, 0.25390625f, 0.2265625f);
			ocRect = new PhantomRect(0.44335938f, 0.5f, 0.25390625f, 0.2265625f);
        }
        else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX)
        {
			rect = new PhantomRect(0.7705078f, 0.7213542f, 0.16699219f, 0.09765625f);
			moRect = new PhantomRect(0.25f, 0.15625f, 0.33398438f, 0.14648438f);
			ocRect = new PhantomRect(0.25f, 0.65625f, 0.33398438f, 0.14648438f);
        }
        else
        {
            rect = new PhantomRect(0f,0f,0f,0f);
            moRect = new PhantomRect(0f,0f,0f,0f);
            ocRect = new PhantomRect(0f,0f,0f,0f);
        }
    }

    public static PhantomRect GetSlotReelsClipRect(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomRect(0.08f + symbolOffset.x, 0.07f + symbolOffset.y, 0.84f, 0.64f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {            
            return new PhantomRect(0.19433594f + symbolOffset.x, 0.013020833f + symbolOffset.y, 0.6113281f, 0.5729167f);
        }
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {                        
            return new PhantomRect(0.21953125f + symbolOffset.x, 0.13472222f + symbolOffset.y, 0.5609375f, 0.5416667f);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3)
        {                        
            return new PhantomRect(0.22695312f + symbolOffset.x, 0.14444445f + symbolOffset.y, 0.55078125f, 0.48333332f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            return new PhantomRect(0.1859375f + symbolOffset.x, 0.261111f + symbolOffset.y, 0.6640625f, 0.34583333f);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI)
        {                        
            return new PhantomRect(0.21171875f + symbolOffset.x, 0.13611111f + symbolOffset.y, 0.5765625f, 0.45972222f);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
        {                        
            return new PhantomRect(0.21210937f + symbolOffset.x, 0.14791666f + symbolOffset.y, 0.5765625f, 0.47083333f);
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {                        
            return new PhantomRect(0.2328125f + symbolOffset.x, 0.15833333f + symbolOffset.y, 0.53515625f, 0.46666667f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {                        
            return new PhantomRect(0.22421876f + symbolOffset.x, 0.24583334f + symbolOffset.y, 0.5523437f, 0.3611111f);
        }

        return new PhantomRect(0f,0f, 1f, 1f);
    }

    public static float GetPaylineThickness(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return 0.013333334f;                                                
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {                        
            return 0.010416667f;
        }
        else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {                        
            return 0.01805556f;
        }
        else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
            slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
            slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
            slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {                        
            return 0.010416667f;
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {                                    
            return 0.010416667f;
        }
        return 0.0f;
    }

    public static PhantomPoint GetCreditsTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.1938476562f, 0.8183593750f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {        
            return new PhantomPoint(0.2553710937f, 0.6692708333f);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {            
            return new PhantomPoint(0.84765625f,0.59244794f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetWinTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.3818359375f, 0.8183593750f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0.4243164063f, 0.6692708333f);           
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomPoint(0.84765625f, 0.6510417f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetLinesBetTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.6376953125f, 0.8183593750f);           
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0.6513671875f, 0.6692708333f);            
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomPoint(0.16015625f, 0.67057294f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetBetPerLineTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {            
            return new PhantomPoint(0.746093750f, 0.8183593750f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {            
            return new PhantomPoint(0.7324218750f, 0.6692708333f);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {                        
            return new PhantomPoint(0.24511719f, 0.67057294f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetTotalBetTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.8940429688f, 0.8183593750f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {            
            return new PhantomPoint(0.8706054688f, 0.6692708333f);            
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {            
            return new PhantomPoint(0.38964844f, 0.67057294f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetLeftStatusTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {            
            return new PhantomPoint(0.080078125f, 0.7454427083f);            
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {            
            return new PhantomPoint(0.1425781250f, 0.6236979167f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetCenterStatusTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.5f, 0.7454427083f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {            
            return new PhantomPoint(0.5f, 0.6236979167f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetRightStatusTextAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.9199218750f, 0.7454427083f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0.8574218750f, 0.6236979167f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetCreditsTextPaychartAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.3310546875f, 0.96940104166f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0.3310546875f, 0.96940104166f);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomPoint(0.3310546875f, 0.96940104166f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetWinTextPaychartAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0.6860351563f, 0.96940104166f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0.6860351563f, 0.96940104166f);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomPoint(0.6860351563f, 0.96940104166f);
        }
        return new PhantomPoint(0f, 0f);
    }

    public static PhantomPoint GetLinesBetTextPaychartAnchorPoint(SlotTypes slotType)
    {
        if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
        {
            return new PhantomPoint(0f, 0f);
        }
        else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
        {
            return new PhantomPoint(0f, 0f);
        }
        else if (slotType == SlotTypes.PHANTOM_HEX)
        {
            return new PhantomPoint(0f, 0f);
        }
        return new PhantomPoint(0f, 0f);
    }

	public static PhantomPoint GetBetPerLineTextPaychartAnchorPoint(SlotTypes slotType)
	{
		if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
		{
			return new PhantomPoint(0.4584960938f, 0.96940104166f);
		}
		else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
		{
			return new PhantomPoint(0.4584960938f, 0.96940104166f);
		}
		else if (slotType == SlotTypes.PHANTOM_HEX)
        {
			return new PhantomPoint(0.4584960938f, 0.96940104166f);
		}
		return new PhantomPoint(0f, 0f);
	}

	public static PhantomPoint GetTotalBetTextPaychartAnchorPoint(SlotTypes slotType)
	{
		if (slotType == (SlotTypes)0 || slotType == SlotTypes.UNITY_5X3)
		{
			return new PhantomPoint(0.5585937500f, 0.96940104166f);
		}
		else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4)
		{
			return new PhantomPoint(0.5585937500f, 0.96940104166f);
		}
		else if (slotType == SlotTypes.PHANTOM_HEX)
        {
			return new PhantomPoint(0.5585937500f, 0.96940104166f);
		}
		return new PhantomPoint(0f, 0f);
	}

	public static PhantomPoint GetReelPlateMidCoord(SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			return new PhantomPoint(0.5f, 0.4333333333f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return new PhantomPoint(0.5f, 0.4333333333f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return new PhantomPoint(0.5f, 0.4263888889f);
		}
		return new PhantomPoint(0.5f, 0.5f);
	}

	public static float GetReelPlateDrawWidth(SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			return 0.625f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return 0.7375f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return 0.765625f;
		}
		return 1f;
	}

	public static float GetReelPlateDrawHeight(SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4 
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			return 0.8333333333f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			return 0.8194444444f;
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			return 0.85f;
		}

		return 1f;
	}


	public static void GetOBDERELCollectButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			moRect = new PhantomRect(0.190625f, 0.8972222222f, 0.1f, 0.0819444449f);
			drawRect = new PhantomRect(0.1890625f, 0.8958333333f, 0.1015625f, 0.1041666651f);
			moUVRect = new PhantomRect(0.0009765625f, 0.0009765625f, 0.126953125f, 0.0732421875f);
			ocUVRect = new PhantomRect(0.1298828125f, 0.0009765625f, 0.126953125f, 0.0732421875f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.175f, 0.9444444444f, 0.103125f, 0.08888888889f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.175f, 0.9444444444f, 0.103125f, 0.08888888889f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.06640625f, 0.06640625f, 0.12890625f, 0.125f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.1982421875f, 0.06640625f, 0.12890625f, 0.125f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.228125f, 0.9430555556f, 0.10625f, 0.09722222222f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.228125f, 0.9430555556f, 0.10625f, 0.09722222222f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.068359375f, 0.072265625f, 0.1328125f, 0.13671875f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.2041015625f, 0.072265625f, 0.1328125f, 0.13671875f);
		}
		else
		{
			moRect = new PhantomRect();
			drawRect = new PhantomRect();
			moUVRect = new PhantomRect();
			ocUVRect = new PhantomRect();
		}
	}

	public static void GetOBDERELLinesPlayedMinusButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			moRect = new PhantomRect(0.31328124f, 0.8972222222f, 0.04921875f, 0.0819444449f);
			drawRect = new PhantomRect(0.31328124f, 0.8958333333f, 0.1359375f, 0.1041666651f);
			moUVRect = new PhantomRect(0.0009765625f, 0.076171875f, 0.169921875f, 0.0732421875f);
			ocUVRect = new PhantomRect(0.1728515625f, 0.076171875f, 0.169921875f, 0.0732421875f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.26875f, 0.9388888889f, 0.04531250f, 0.0805555585f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3109375f, 0.9444444444f, 0.134375f, 0.08888888889f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.349609375f, 0.06640625f, 0.16796875f, 0.125f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.5205078125f, 0.06640625f, 0.16796875f, 0.125f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.3324218750f, 0.9388888889f, 0.05390625f, 0.08333333333f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3765625f, 0.9458333333f, 0.140625f, 0.1f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.361328125f, 0.07421875f, 0.17578125f, 0.140625f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.54003906250f, 0.07421875f, 0.17578125f, 0.140625f);
		}
		else
		{
			moRect = new PhantomRect();
			drawRect = new PhantomRect();
			moUVRect = new PhantomRect();
			ocUVRect = new PhantomRect();
		}
		return;
    }

	public static void GetOBDERELLinesPlayedPlusButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			moRect = new PhantomRect(0.44765624f, 0.8972222222f, 0.04531250f, 0.0819444449f);
			drawRect = new PhantomRect(0.353125f, 0.8958333333f, 0.140625f, 0.1041666651f);
			moUVRect = new PhantomRect(0.0009765625f, 0.1513671875f, 0.17578125f, 0.0732421875f);
			ocUVRect = new PhantomRect(0.1787109375f, 0.1513671875f, 0.17578125f, 0.0732421875f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.39296874f, 0.9388888889f, 0.04531250f, 0.0805555585f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3484375f, 0.9444444444f, 0.1359375f, 0.08888888889f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.692382813f, 0.06640625f, 0.169921875f, 0.125f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.8652343750f, 0.06640625f, 0.169921875f, 0.125f);
		}
		else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
		{
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.46367186f, 0.9388888889f, 0.05390625f, 0.08333333333f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.41796875f, 0.9458333333f, 0.140625f, 0.1f);
			moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.7187500000f, 0.07421875f, 0.17578125f, 0.140625f);
			ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.89746093750f, 0.07421875f, 0.17578125f, 0.140625f);
		}
		else
		{
			moRect = new PhantomRect();
			drawRect = new PhantomRect();
			moUVRect = new PhantomRect();
			ocUVRect = new PhantomRect();
		}
		return;
	}

    public static void GetOBDERELCreditsPerLineMinusButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.5054687f, 0.8972222222f, 0.04609375f, 0.0819444449f);
			drawRect = new PhantomRect(0.50390625f, 0.8958333333f, 0.13984375f, 0.1041666651f);
            moUVRect = new PhantomRect(0.2587890625f, 0.0009765625f, 0.174804688f, 0.0732421875f);
            ocUVRect = new PhantomRect(0.4355468750f, 0.0009765625f, 0.174804688f, 0.0732421875f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.4484375f, 0.9388888889f, 0.04531250f, 0.0805555585f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.4910156f, 0.9444444444f, 0.13046876f, 0.08888888889f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.083496094f, 0.19726562f, 0.163085938f, 0.125f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.24951172f, 0.19726562f, 0.163085938f, 0.125f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.5308593750f, 0.9388888889f, 0.05390625f, 0.08333333333f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.5730468750f, 0.9451388889f, 0.1429687500f, 0.09861111111f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.0913085938f, 0.219726563f, 0.178710938f, 0.138671875f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.2729492188f, 0.219726563f, 0.178710938f, 0.138671875f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

    public static void GetOBDERELCreditsPerLinePlusButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.6367187500f, 0.8972222222f, 0.04609375f, 0.0819444449f);
			drawRect = new PhantomRect(0.5484375f, 0.8958333333f, 0.13671875f, 0.1041666651f);
            moUVRect = new PhantomRect(0.6123047f, 0.0009765625f, 0.170898438f, 0.0732421875f);
            ocUVRect = new PhantomRect(0.7851562500f, 0.0009765625f, 0.170898438f, 0.0732421875f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.575f, 0.9388888889f, 0.04531250f, 0.0805555585f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.5332031250f, 0.9444444444f, 0.1289062500f, 0.08888888889f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.4145507563f, 0.19726562f, 0.161132813f, 0.125f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.5786132813f, 0.19726562f, 0.161132813f, 0.125f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
			moRect = PhantomUtil.CreateRectFromCenterCoord(0.6574218750f, 0.9388888889f, 0.05390625f, 0.08333333333f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.6152343750f, 0.9451388889f, 0.1367187500f, 0.09861111111f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.450683594f, 0.219726563f, 0.170898438f, 0.138671875f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.6245117188f, 0.219726563f, 0.170898438f, 0.138671875f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

    public static void GetOBDERELMaxBetButtonRects(out PhantomRect moRect, out PhantomRect drawRect,out PhantomRect baseUVRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.7046875f, 0.8875f, 0.11640625f, 0.104166664f);
			drawRect = new PhantomRect(0.6921875f, 0.8847222222f, 0.140625f, 0.1152777746f);
            baseUVRect = new PhantomRect(0.380859375f, 0.159179688f, 0.175781250f, 0.081054688f);
            moUVRect = new PhantomRect(0.5585937500f, 0.159179688f, 0.175781250f, 0.081054688f);
            ocUVRect = new PhantomRect(0.7363281250f, 0.159179688f, 0.175781250f, 0.081054688f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            drawRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            baseUVRect = new PhantomRect();
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.0791015625f, 0.341796875f, 0.154296875f, 0.1523437500f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.2363281250f, 0.341796875f, 0.154296875f, 0.1523437500f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.7687500000f, 0.9375f, 0.1250f, 0.09722222222f);
            drawRect = PhantomUtil.CreateRectFromCenterCoord(0.7691406250f, 0.9423611111f, 0.141406250f, 0.1138888876f);
            baseUVRect = PhantomUtil.CreateRectFromCenterCoord(0.449707031f, 0.375f, 0.176757813f, 0.160156250f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.6293945313f, 0.375f, 0.176757813f, 0.160156250f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.8090820313f, 0.375f, 0.176757813f, 0.160156250f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            baseUVRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

    public static void GetOBDERELRepeatBetButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect baseUVRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.7046875f, 0.8875f, 0.11640625f, 0.104166664f);
			drawRect = new PhantomRect(0.6921875f, 0.8847222222f, 0.140625f, 0.1152777746f);
            baseUVRect = new PhantomRect(0.380859375f, 0.2421875f, 0.175781250f, 0.081054688f);
            moUVRect = new PhantomRect(0.5585937500f, 0.2421875f, 0.175781250f, 0.081054688f);
            ocUVRect = new PhantomRect(0.7363281250f, 0.2421875f, 0.175781250f, 0.081054688f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            drawRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            baseUVRect = PhantomUtil.CreateRectFromCenterCoord(0.3935546875f, 0.341796875f, 0.154296875f, 0.1523437500f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.5507812500f, 0.341796875f, 0.154296875f, 0.1523437500f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.7080078125f, 0.341796875f, 0.154296875f, 0.1523437500f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.7687500000f, 0.9375f, 0.1250f, 0.09722222222f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.7691406250f, 0.9423611111f, 0.141406250f, 0.1138888876f);
            baseUVRect = new PhantomRect();
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.090332031f, 0.375f, 0.176757813f, 0.160156250f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.270019531f, 0.375f, 0.176757813f, 0.160156250f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            baseUVRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

    public static void GetOBDERELPlayButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect baseUVRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.7046875f, 0.8875f, 0.11640625f, 0.104166664f);
			drawRect = new PhantomRect(0.6921875f, 0.8847222222f, 0.140625f, 0.1152777746f);
            baseUVRect = new PhantomRect(0.380859375f, 0.0761718750f, 0.175781250f, 0.081054688f);
            moUVRect = new PhantomRect(0.5585937500f, 0.0761718750f, 0.175781250f, 0.081054688f);
            ocUVRect = new PhantomRect(0.7363281250f, 0.0761718750f, 0.175781250f, 0.081054688f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            drawRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            baseUVRect = new PhantomRect();
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.0791015625f, 0.341796875f, 0.154296875f, 0.1523437500f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.2363281250f, 0.341796875f, 0.154296875f, 0.1523437500f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.7687500000f, 0.9375f, 0.1250f, 0.09722222222f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.7691406250f, 0.9423611111f, 0.141406250f, 0.1138888876f);
            baseUVRect = PhantomUtil.CreateRectFromCenterCoord(0.090332031f, 0.5410156250f, 0.176757813f, 0.160156250f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.270019531f, 0.5410156250f, 0.176757813f, 0.160156250f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.4497070313f, 0.5410156250f, 0.176757813f, 0.160156250f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            baseUVRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

    public static void GetOBDERELMaxBetPlayBetRepeatBetButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect baseUVRect, out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
    {
        if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_5X4
			|| slotType == SlotTypes.OBDEREL_CLASSIC_5X3
			|| slotType == SlotTypes.OBDEREL_CLASSIC_REI
			|| slotType == SlotTypes.OBDEREL_CLASSIC_RII
			|| slotType == SlotTypes.OBDEREL_CLASSIC_9S)
        {
			moRect = new PhantomRect(0.7046875f, 0.8875f, 0.11640625f, 0.104166664f);
			drawRect = new PhantomRect(0.6921875f, 0.8847222222f, 0.140625f, 0.1152777746f);
            baseUVRect = new PhantomRect(0.380859375f, 0.0761718750f, 0.175781250f, 0.081054688f);
            moUVRect = new PhantomRect(0.5585937500f, 0.0761718750f, 0.175781250f, 0.081054688f);
            ocUVRect = new PhantomRect(0.7363281250f, 0.0761718750f, 0.175781250f, 0.081054688f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            drawRect = PhantomUtil.CreateRectFromCenterCoord(0.6726562500f, 0.9430555556f, 0.12343750f, 0.1083333343f);
            baseUVRect = PhantomUtil.CreateRectFromCenterCoord(0.0f, 0.000f, 0.000f, 0.000f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.0791015625f, 0.341796875f, 0.154296875f, 0.1523437500f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.2363281250f, 0.341796875f, 0.154296875f, 0.1523437500f);
        }
        else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
        {
            moRect = PhantomUtil.CreateRectFromCenterCoord(0.7687500000f, 0.9375f, 0.1250f, 0.09722222222f);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(0.7691406250f, 0.9423611111f, 0.141406250f, 0.1138888876f);
            baseUVRect = PhantomUtil.CreateRectFromCenterCoord(0.090332031f, 0.5410156250f, 0.176757813f, 0.160156250f);
            moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.270019531f, 0.5410156250f, 0.176757813f, 0.160156250f);
            ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.4497070313f, 0.5410156250f, 0.176757813f, 0.160156250f);
        }
        else
        {
            moRect = new PhantomRect();
            drawRect = new PhantomRect();
            baseUVRect = new PhantomRect();
            moUVRect = new PhantomRect();
            ocUVRect = new PhantomRect();
        }
        return;
    }

	public static float GetReelBounceHeight(int bounceIndex, SlotTypes slotType)
	{
		if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3 || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
		{
            switch (bounceIndex)
            {                
                case 0:
                    return 0.008333334f;
                case 1:
                    return -0.004166667f;
                default:
                    return 0f;
            }
		}
        else if (slotType == SlotTypes.OBDEREL_5X3)
        {
            switch (bounceIndex)
            {                
                case 0:
                    return 0.083333336f;
                case 1:
                    return 0.034722224f;
                case 2:
                    return 0.013888889f;
                default:
                    return 0f;
            }            
        }
		else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 ||
			slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
			slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
			slotType == SlotTypes.OBDEREL_CLASSIC_9S)
		{
			switch (bounceIndex)
            {                
                case 0:
                    return 0.016666668f;
                case 1:
                    return 0.008333334f;
                default:
                    return 0f;
            }
        }
        switch (bounceIndex)
        {            
            case 0:
                return GetSymbolHeight(slotType) / 5;
            case 1:
                return GetSymbolHeight(slotType) / -12;
            case 2:
                return GetSymbolHeight(slotType) / 12;
            default:
                return 0f;
        }
    }

    public static int GetDenomInPennies(SlotMachineDenominations denom)
    {
        switch (denom)
        {
            case SlotMachineDenominations.PENNY:
            default:
                return 1;
            case SlotMachineDenominations.TWO_CENTS:
                return 2;			
            case SlotMachineDenominations.NICKEL:
                return 5;			
            case SlotMachineDenominations.DIME:
                return 10;			
            case SlotMachineDenominations.QUARTER:
                return 25;
            case SlotMachineDenominations.HALF_DOLLAR:
                return 50;
            case SlotMachineDenominations.DOLLAR: 
                return 100;
            case SlotMachineDenominations.TWO_DOLLARS:
                return 200;
            case SlotMachineDenominations.FIVE_DOLLARS:
                return 500;
            case SlotMachineDenominations.TEN_DOLLARS:
                return 1000;		
            case SlotMachineDenominations.TWENTY_FIVE_DOLLARS:	
                return 2500;
            case SlotMachineDenominations.FIFTY_DOLLARS:
                return 5000;
            case SlotMachineDenominations.ONE_HUNDRED_DOLLARS:
                return 10000;
        }
    }


    public static bool IsSymbolOnActivePayline(int reel,int row,int paylinesBet, SlotTypes slotType)
    {
        bool isOnPayline = false;
        for (int i = 0; isOnPayline == false && i < paylinesBet; i++)
        {
            if (SlotUtilityFunctions.GetPaylineShape(i, slotType).GetRowForReel(reel) == row)
            {
                isOnPayline = true;
            }
        }
        return isOnPayline;
    }
}
