namespace SpriteExtractor
{
	/// <summary>
	/// A 2D affine matrix with row vectors, laid out as in GDI+
	/// </summary>
	public struct Matrix
	{
		/// <summary>
		/// The linear part (M11 to M22) and the translation (M31, M32)
		/// </summary>
		public float M11, M12, M21, M22, M31, M32;

		public Matrix(float m11, float m12, float m21, float m22, float m31, float m32)
		{
			this.M11 = m11;
			this.M12 = m12;
			this.M21 = m21;
			this.M22 = m22;
			this.M31 = m31;
			this.M32 = m32;
		}

		/// <summary>
		/// The inverse of a matrix
		/// </summary>
		public static Matrix Invert(Matrix m)
		{
			float det = m.M11 * m.M22 - m.M12 * m.M21;
			return new Matrix(m.M22 / det, -m.M12 / det, -m.M21 / det, m.M11 / det,
				(m.M21 * m.M32 - m.M22 * m.M31) / det, (m.M12 * m.M31 - m.M11 * m.M32) / det);
		}
	}
}
