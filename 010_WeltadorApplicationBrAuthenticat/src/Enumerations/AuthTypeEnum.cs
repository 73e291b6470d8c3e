namespace Weltador.Application.Br.Authenticator.Enumerations
{
   /// <summary>
   /// Defines the type of authentication being used.
   /// </summary>
   public enum AuthTypeEnum
   {
      /// <summary>
      /// OIDC
      /// </summary>
      OpenId,
      /// <summary>
      /// Admin account. Should be deprecated.
      /// </summary>
      Admin,
      /// <summary>
      /// Basic auth. Should be deprecated.
      /// </summary>
      Basic,
      /// <summary>
      /// This is a legacy appServer setting that is exactly
      /// equivalent to the easy auth OIDC type
      /// </summary>
      OpenIdResourceOwner,

      // Other names of the same values, as callers use them.
      OpenIdImplicitFlow = OpenId,
      OpenIdAuthType = OpenId,
      Database = Basic
   }

}
