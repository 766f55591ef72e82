using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

/// <summary>
/// Gives one Image its own grayscale material, so the effect stays off other images that share the
/// default UI material.
/// </summary>
public class ImageGrayScaleController : MonoBehaviour
{
	[SerializeField]
	private Image m_image;

	private Material m_material;

	/// <summary>
	/// Gets the material. 이미지 컴포넌트에 머티리얼을 생성해 할당한다.
	/// </summary>
	private Material Material
	{
		get
		{
			// The material is built on first use only. An image that never calls SetGrayScale
			// keeps its default material and normal colors.
			if (null == m_material)
			{
				m_material = new Material(Shader.Find("UI/UI Grayscale"));
				// Starts at 0 so swapping in the material does not change how the image looks.
				m_material.SetFloat("_EffectAmount", 0.0f);
				// m_image must be set in the inspector, or this line throws.
				m_image.material = m_material;
			}

			return m_material;
		}
	}

	/// <summary>
	/// 이미지 리소스의 머티리얼에 그레이 스케일을 적용하는 기능의 명령.
	/// </summary>
	/// <param name="value"> 그레이 스케일 값은 0~1.0으로 1.0이면 완전히 하얗게, 0.0 원래컬러로만든다.</param>
	public void SetGrayScale(float value)
	{
		Material.SetFloat("_EffectAmount", value);
	}

	/// <summary>
	/// 그레이 스케일 효과를 전달할 이미지를 설정한다.
	/// </summary>
	/// <param name="sprite">이미지로 사용할 스프라이트를 전달한다.</param>
	/// <param name="useNativeSize"> 이미지의 크기를 스프라이트의 픽셀단위크기로 자동조정할지 설정한다. 블러효과가발생할수있음.</param>
	public void SetImageSprite(Sprite sprite, bool useNativeSize)
	{
		m_image.EnableSprite(sprite, useNativeSize);
	}
}
